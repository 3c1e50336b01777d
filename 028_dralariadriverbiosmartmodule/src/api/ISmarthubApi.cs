/*
 * Declares the calls the driver makes on one controller connection: login, device-tree sync, event
 * polling, configuration reads and per-device or per-employee commands. Most commands report their
 * outcome as an (ok, error) pair that the caller must check. Devices are named by their long
 * serial, and employees and schedules by long ids. The interface is IDisposable, so whoever holds
 * an instance is responsible for releasing it.
 */
namespace dralaria.driver.biosmart.module.api
{
    using System.Threading.Tasks;

    /// <summary>All objects implemented this interface, which creates api to specific controller</summary>
    public interface ISmarthubApi : System.IDisposable
    {
        /// <summary>Initially process before using connection</summary>
        System.Threading.Tasks.ValueTask<(bool, string)> Login(ConnectionInfo connectionInfo, System.Threading.CancellationToken token);

        /// <summary>Synchronise devices from controller</summary>
        System.Collections.Generic.IAsyncEnumerable<(bool ok, long deviceSerial)> SyncDeviceTree(System.Collections.Generic.List<long> serialList, System.Threading.CancellationToken token);

        /// <summary>Start poll events from controller</summary>
        System.Collections.Generic.IAsyncEnumerable<object> Poll(System.Threading.CancellationToken token);
        /// <summary>
        /// Yields each device's info paired with its settings dictionary; needSearch is passed
        /// through unchanged.
        /// </summary>
        System.Collections.Generic.IAsyncEnumerable<(Dev_grpcDeviceInfo deviceInfo, System.Collections.Generic.Dictionary<string, object> settings)> GetConfiguration(bool needSearch, System.Threading.CancellationToken token);

        /// <summary>Api to perform controller actions</summary>
        System.Threading.Tasks.ValueTask<(bool ok, string error)> PerformAction(string action, long deviceSerial, System.Threading.CancellationToken token);
        /// <summary>
        /// Returns the settings of the device with the given serial as a name-to-value dictionary,
        /// while SetSettings takes them as a request object.
        /// </summary>
        System.Threading.Tasks.ValueTask<System.Collections.Generic.Dictionary<string, object>> GetSettings(long deviceSerial, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> SetSettings(Dev_grpcSettingsRequest settings, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> UpdateRelayActions(Dev_grpcRelayAction relayParams, System.Threading.CancellationToken token);
        /// <summary>
        /// An employee is added from a full request object, but removed, blocked and unblocked by
        /// its long id alone.
        /// </summary>
        System.Threading.Tasks.ValueTask<(bool ok, string error)> AddEmployee(Dev_grpcAddEmployeeRequest employee, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> RemoveEmployee(long employeeId, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> BlockEmployee(long employeeId, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> UnblockEmployee(long employeeId, System.Threading.CancellationToken token);
        /// <summary>
        /// Schedules follow the same pattern: they are added as an object and removed by their long
        /// id.
        /// </summary>
        System.Threading.Tasks.ValueTask<(bool ok, string error)> AddSchedule(Dev_grpcSchedule timeZone, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> RemoveSchedule(long timeZoneId, System.Threading.CancellationToken token);
        /// <summary>
        /// Unlike every other member, this call is synchronous and takes no token.
        /// </summary>
        System.Collections.Generic.ICollection<long> GetSerialsLinkedDevices();
        /// <summary>
        /// Returns the user count and the biometrics count as a named pair.
        /// </summary>
        System.Threading.Tasks.ValueTask<(long usersCount, long biometricsCount)> GetUsersInfo(System.Threading.CancellationToken token);
        /// <summary>
        /// Yields typed event data, whereas Poll yields plain objects that the caller has to test
        /// for their type.
        /// </summary>
        System.Collections.Generic.IAsyncEnumerable<Dev_grpcEventData> Poll_old(System.Threading.CancellationToken token);
    }
}
