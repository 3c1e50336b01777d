/*
 * Read-side contract that pulls data from the device: its configuration, a device description, the
 * user count, a username by account and the time-zone offset. Each result is wrapped in
 * ApiResult<T>.
 */
using dralaria.driver.perco.module.api.api_result;


namespace dralaria.driver.perco.module.api.interfaces;

public interface IGrubberApi : IPartialApi {
    Task<ApiResult<ReadConfigResponse>> DownloadConfiguration(CancellationToken token);
    Task<ApiResult<ReadConfigResponse>> GetDevice(CancellationToken token = default);
    Task<ApiResult<int>> GetUserCount(CancellationToken token);
    Task<ApiResult<string>> GetUsername(string acct, CancellationToken token);
    Task<ApiResult<DateTimeOffset>> GetDeviceTimeZoneOffset(CancellationToken token);
}
