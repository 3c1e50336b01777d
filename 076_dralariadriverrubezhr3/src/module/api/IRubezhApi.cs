/*
 * Declares the contract for talking to the panel. A factory builds either an API object from a URL
 * and port, or a raw HTTP client from a URL. The API reads states, configuration and supported
 * commands, sends reset, zone and device commands, and polls.
 */
using dralaria.driver.rubezh_r3.module.api.transport;
using dralaria.driver.rubezh_r3.module.models;

namespace dralaria.driver.rubezh_r3.module.api;
public interface IRubezhApiFactory
{
    IRubezhApi CreateApi(string url, int port );

    IRubezhHttpClient CreateHttpClient( string url);
}
public interface IRubezhApi : IDisposable
{
    ValueTask<InternalStates> GetStates( CancellationToken token );
    ValueTask<InternalConfiguration> GetConfiguration( CancellationToken token);
    ValueTask<Dictionary<string, List<string>>> GetSupportedCommands(CancellationToken token);

    ValueTask<module.api.models.Response> SendResetCommand(string actionId, CancellationToken token);

    ValueTask<module.api.models.Response> SendZoneCommand(string actionId, string zoneId, CancellationToken token);

    ValueTask<module.api.models.Response> SendDeviceCommand(string actionId, string deviceGuid, CancellationToken token);

    IAsyncEnumerable<object> Poll(CancellationToken token);
}
