/*
 * Downloads the configuration as a ReadConfigResponse wrapped in an IApiResult.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

using dralaria.driver.solderel.module.api.models;

public interface IGrubberApi : IDisposable
{
    Task<IApiResult<ReadConfigResponse>> DownloadConfiguration(CancellationToken token);
}
