/*
 * Reads from a device: the user count, a username by account string, the downloaded configuration,
 * the device as a ConfigOutput, and its time-zone offset. Each result is wrapped in ApiResult.
 */
using dralaria.driver.perco.module.services.api.models;

namespace dralaria.driver.perco.module.services.api.interfaces
{
    public interface IGrubberApi : IPartialApi
    {
        Task<ApiResult<int>> GetUserCount(CancellationToken token);
        Task<ApiResult<string>> GetUsername(string acct, CancellationToken token);
        Task<ApiResult<ConfigOutput>> DownloadConfiguration(CancellationToken token);
        Task<ApiResult<ConfigOutput>> GetDevice(CancellationToken token = default);
        Task<ApiResult<DateTimeOffset>> GetDeviceTimeZoneOffset(CancellationToken token);
    }
}
