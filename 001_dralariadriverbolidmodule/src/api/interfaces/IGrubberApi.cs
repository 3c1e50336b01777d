/*
 * Reads configuration from the Bolid side. DownloadConfiguration streams ConfigNode results under
 * a root unit. The remaining methods each fetch one kind of object as a whole array, without count
 * or paging parameters.
 */
using dralaria.driver.bolid.module.api.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.api.interfaces;
public interface IGrubberApi
{
    /// <summary>
    /// Streams one result per ConfigNode, so each node carries its own success or failure.
    /// </summary>
    IAsyncEnumerable<IApiResult<ConfigNode>> DownloadConfiguration(IUnit root, CancellationToken token);
    Task<IApiResult<TAccessZone[]>> GetAccessZones(CancellationToken token);
    Task<IApiResult<TEntryPoint[]>> GetEntryPoints(CancellationToken token);
    Task<IApiResult<TComputer[]>> GetComputers(CancellationToken token);
    Task<IApiResult<TSection[]>> GetSections(CancellationToken token);
    Task<IApiResult<TSectionsGroup[]>> GetSectionsGroups(CancellationToken token);
    Task<IApiResult<TComPort[]>> GetComPorts(CancellationToken token);
    Task<IApiResult<TDevice[]>> GetDevices(CancellationToken token);
}
