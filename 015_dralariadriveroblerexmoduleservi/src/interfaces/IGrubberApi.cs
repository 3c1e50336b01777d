/*
 * Reads configuration level by level. Each call takes the addresses of the levels above it and
 * streams ApiResult<Config> items, so a caller walks networks, then panels, then layers, then
 * devices.
 */
using System.Collections.Generic;
using System.Threading;
using dralaria.driver.oblerex.module.services.api.models;

namespace dralaria.driver.oblerex.module.services.api.interfaces;

public interface IGrubberApi
{
    IAsyncEnumerable<ApiResult<Config>> GetNetworks(bool partialDownload, CancellationToken token);
    IAsyncEnumerable<ApiResult<Config>> GetPanels(int networkAddress, bool partialDownload, CancellationToken token);
    IAsyncEnumerable<ApiResult<Config>> GetLayers(int networkAddress, int panelAddress, bool partialDownload, CancellationToken token);
    /// <summary>
    /// Only this level has no partialDownload flag.
    /// </summary>
    IAsyncEnumerable<ApiResult<Config>> GetDevices(int networkAddress, int panelAddress, int layerAddress, CancellationToken token);
}
