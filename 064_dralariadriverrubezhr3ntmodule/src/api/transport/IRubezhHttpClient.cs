/*
 * Disposable transport contract for talking to a Rubezh server at BaseUrl. It fetches events for a
 * request, the full configuration and the list of projects. Regions and devices are fetched per
 * project uid, and a region command goes out as a RegionRequest and returns a CommandResult. All
 * calls are asynchronous and take a cancellation token.
 */
using dralaria.driver.rubezh_r3_nt.module.api.models;
using dralaria.driver.rubezh_r3_nt.module.models;
using dralaria.driver.rubezh_r3_nt.module.services;

namespace dralaria.driver.rubezh_r3_nt.module.api.transport
{
    public interface IRubezhHttpClient : IDisposable
    {
        public string BaseUrl { get; }

        ValueTask<GetEventResponse> GetEventAsync(GetEventRequest request, CancellationToken cancellationToken);

        ValueTask<GetConfigurationResponse> GetConfigurationAsync(CancellationToken cancellationToken);

        ValueTask<IReadOnlyCollection<Region>> GetRegionsAsync(string projectUid, CancellationToken cancellationToken);

        ValueTask<IReadOnlyCollection<Device>> GetDevicesAsync(string projectUid, CancellationToken cancellationToken);

        ValueTask<CommandResult> GetCommandAsync(RegionRequest request, CancellationToken token);

        ValueTask<IReadOnlyCollection<Project>> GetProjectsAsync(CancellationToken token);
    }
}
