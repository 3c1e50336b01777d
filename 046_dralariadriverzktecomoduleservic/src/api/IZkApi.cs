/*
 * Defines the driver's API over ZKTeco controllers, each addressed by its serial string:
 * subscriptions, person, biodata and timezone updates, door and alarm control, clock setting,
 * configuration download and write, and a Serve stream. Calls that push changes return a
 * collection of tasks that each complete with a ResultCommand. Callers therefore await the call
 * itself first, and then each inner task to learn how the device answered. Door, alarm and time
 * actions return an ApiResult instead. The interface is IDisposable, so whoever owns an instance
 * must dispose it.
 */
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.driver.zkteco.module.services.server;
using dralaria.driver.zkteco.module.services.server.models;

namespace dralaria.driver.zkteco.module.services.api;

public interface IZkApi : IDisposable {
    ValueTask AddSubscription(string serial, CancellationToken token);
    ValueTask RemoveSubscription(string serial, CancellationToken token);
    ValueTask CleanData(string serials, CancellationToken token);
    Task<IEnumerable<Task<ResultCommand>>> UpdatePerson(string serial, ApiPerson person, CancellationToken token);
    Task<IEnumerable<Task<ResultCommand>>> UpdateBiodataPerson(string serial, ApiPerson person, CancellationToken token);
    ValueTask<IEnumerable<Task<ResultCommand>>> RemovePerson(string serials, string personUid, CancellationToken token);
    ValueTask DeletePerson(string serial, string personUid, CancellationToken token);
    ValueTask<IEnumerable<Task<ResultCommand>>> UpdateTimezone(string serial, ApiTimeZone timeZone, CancellationToken token);
    ValueTask<IEnumerable<Task<ResultCommand>>> RemoveTimezone(string serial, string timeZoneId, CancellationToken token);
    /// <summary>
    /// Items are typed only as object, so consumers must check each item's runtime type before
    /// using it.
    /// </summary>
    IAsyncEnumerable<object> Serve(ServerServiceOptions options, CancellationToken token);
    IAsyncEnumerable<ConfigurationResult> DownloadConfiguration(CancellationToken token);
    /// <summary>
    /// This overload writes one door config to one serial, while the next takes a whole
    /// ApiConfiguration with no serial. Both stream their progress.
    /// </summary>
    IAsyncEnumerable<ConfigurationProgress> WriteConfiguration(string serial, ApiDoorConfig doorConfig, CancellationToken token);
    IAsyncEnumerable<ConfigurationProgress> WriteConfiguration(ApiConfiguration configuration, CancellationToken token);
    ValueTask<ApiResult> OpenDoor(string serial, int address, int time, CancellationToken token);
    ValueTask<ApiResult> NormalOpenDoor(string serial, int address, CancellationToken token);
    ValueTask<ApiResult> CloseDoor(string serial, int address, CancellationToken token);
    ValueTask<ApiResult> HandleDoorAlarm(string serial, int address, CancellationToken token);
    ValueTask<ApiResult> HandleAlarms(string serial, int[] addresses, CancellationToken token);
    ValueTask<ApiResult> SetDateTime(string serial, CancellationToken token);
    ValueTask<ApiResult> SynchronizeTime(CancellationToken token);
    ValueTask<object> GetIpAddress(string serial, ZkTecoOptions driverOptions, CancellationToken token);
    ValueTask<(ApiResult Result, UserInfo UserInfo)> GetUserNameById(string serial, int userId, CancellationToken token);
    ZKtecoConfiguration GetControllerConfiguration(string serial);
    void PushTimeoutPerson(string serial, ApiPerson apiPerson, bool isCreate);
    bool IsConnected(string serial);
}
