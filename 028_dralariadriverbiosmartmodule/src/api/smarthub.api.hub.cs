/*
 * Hub-level operations on the shared client: schedules, device discovery and registration, relay
 * controllers, diagnostics, event reads, time setting and device commands. Devices found by
 * GetDevices enter the linked-device map through AddDevice or its callers; ReadEvents sends that
 * map's keys with each monitoring request, and GetSerialsLinkedDevices exposes them. Error
 * handling differs by method. Schedule calls return tuples with one re-login and retry on 401.
 * Discovery and diagnostics fall back to empty lists. AddDevice and AddRelayController only log.
 * ReadEvents rethrows. SetTime, InitializeDevice and ResetDevice return errors without retrying.
 */
using dralaria.driver.biosmart.module.consts;
using Microsoft.Extensions.Logging;
using System.Collections.ObjectModel;

namespace dralaria.driver.biosmart.module.api;

public partial class SmarthubApi : ISmarthubApi {
    /// <summary>
    /// Uploads one schedule. Error handling matches the employee calls, including the single 401
    /// retry.
    /// </summary>
    public async ValueTask<(bool ok, string error)> AddSchedule(Dev_grpcSchedule timeZone, CancellationToken token) {
        // timeZone must not be null, because its Id is read for logging before the request.
        _logger.LogDebug(BiosmartConsts.LogId, "Addition of schedule ({0}) started", timeZone.Id);

        var result = new Dev_grpcResponse();

        try {
            result = await _client.AddScheduleAsync(timeZone, token);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "Addition of schedule ({0}) failed with error - {1}: {2}", timeZone.Id, ex.StatusCode, ex.Result.Message);
            return (false, ex.Result.Message);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Addition of schedule ({0}) failed with error - {1}: {2}", timeZone.Id, ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var retryResult = await _client.LoginAsyncEx(token);
                var (status, error) = retryResult;
                if (status == System.Net.HttpStatusCode.OK) {
                    result = await _client.AddScheduleAsync(timeZone, token);
                }
                else {
                    throw new Exception(error);
                }
            }
            else {
                return (false, ex.Response);
            }
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "Addition of schedule ({0}) failed with error: {1}", timeZone.Id, ex.Message);
            return (false, ex.Message);
        }

        if (result.Status == Dev_grpcResponseStatus.Success) {
            _logger.LogInformation(BiosmartConsts.LogId, "Addition of schedule ({0}) finished successfully", timeZone.Id);
            return (true, string.Empty);
        }
        return (false, _localizer["msg_unknown_error"]);
    }

    /// <summary>
    /// Every parameter of RemoveScheduleAsync after the id is default, so only the id carries data;
    /// the retry sends the same values.
    /// </summary>
    public async ValueTask<(bool ok, string error)> RemoveSchedule(long timeZoneId, CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Schedule ({0}) removing started", timeZoneId);

        var result = new Dev_grpcResponse();

        try {
            result = await _client.RemoveScheduleAsync(timeZoneId, default, default, default, default, default, default, default, default, token);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "Schedule ({0}) removing failed with error - {1}: {2}", timeZoneId, ex.StatusCode, ex.Result.Message);
            return (false, ex.Result.Message);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Schedule ({0}) removing failed with error - {1}: {2}", timeZoneId, ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var retryResult = await _client.LoginAsyncEx(token);
                var (status, error) = retryResult;
                if (status == System.Net.HttpStatusCode.OK) {
                    result = await _client.RemoveScheduleAsync(timeZoneId, default, default, default, default, default, default, default, default, token);
                }
                else {
                    throw new Exception(error);
                }
            }
            else {
                return (false, ex.Response);
            }
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "Schedule ({0}) removing failed with error: {1}", timeZoneId, ex.Message);
            return (false, ex.Message);
        }

        if (result.Status == Dev_grpcResponseStatus.Success) {
            _logger.LogInformation(BiosmartConsts.LogId, "Schedule ({0}) removing finished successfully", timeZoneId);
            return (true, string.Empty);
        }
        return (false, _localizer["msg_unknown_error"]);
    }

    /// <summary>
    /// Returns a ConcurrentDictionary Keys snapshot that includes the seeded serial 0; later map
    /// changes do not show in it.
    /// </summary>
    public ICollection<long> GetSerialsLinkedDevices() {
        return _linkedDevices.Keys;
    }

    /// <summary>
    /// Only the first device state is used, so with several devices the counts describe one of
    /// them, and missing counts become 0. Example: a first state with UserCount 12 and
    /// BiometricsCount null gives (12, 0); failed diagnostics give an empty list and (0, 0).
    /// </summary>
    public async ValueTask<(long usersCount, long biometricsCount)> GetUsersInfo(CancellationToken token) {
        var usersCount = 0L;
        var biometricsCount = 0L;

        var dState = await GetDiagnostics(token);
        // The null check covers a reply whose DeviceState is absent, since GetDiagnostics returns
        // that collection as is.
        if (dState != null && dState.Count > 0) {
            var state = dState.First();
            usersCount = state.UserCount.HasValue ? state.UserCount.Value : 0;
            biometricsCount = state.BiometricsCount.HasValue ? state.BiometricsCount.Value : 0;
        }

        return (usersCount, biometricsCount);
    }

    /// <summary>
    /// Requests events for every key in the linked-device map, seeded 0 included. A 401 triggers
    /// one re-login and retry. A failed login throws its error text and any other ApiException is
    /// rethrown, so Poll's stream ends with that exception.
    /// </summary>
    public async ValueTask<ICollection<Dev_grpcEventData>> ReadEvents(CancellationToken token) {
        try {
            var events = await _client.MonitoringAsync(new() { Device = _linkedDevices.Keys }, token);
            return events.Events;
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Device monitoring failed with error - {0}: {1}", ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var result = await _client.LoginAsyncEx(token);
                var (status, error) = result;
                if (status == System.Net.HttpStatusCode.OK) {
                    var events = await _client.MonitoringAsync(new() { Device = _linkedDevices.Keys }, token);
                    return events.Events;
                }
                else {
                    throw new Exception(error);
                }
            }
            else {
                throw;
            }
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "Device monitoring failed with error: {0}", ex.Message);
            throw;
        }
    }

    /// <summary>
    /// A failed first request never throws here: every error path returns an empty list, so Poll
    /// keeps cycling. Only exceptions from the re-login or the retry reach the caller.
    /// </summary>
    public async ValueTask<ICollection<DiagnosticsResponseDeviceState>> GetDiagnostics(CancellationToken token) {
        var diagnostics = new Dev_grpcDiagnosticsResponse();
        try {
            diagnostics = await _client.GetDiagnosticsAsync(token);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "Getting diagnostics failed with error - {0}: {1}", ex.StatusCode, ex.Result.Message);
            return new List<DiagnosticsResponseDeviceState>();
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Getting diagnostics failed with error - {0}: {1}", ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var result = await _client.LoginAsyncEx(token);
                var (status, error) = result;
                if (status == System.Net.HttpStatusCode.OK) {
                    diagnostics = await _client.GetDiagnosticsAsync(token);
                }
                else {
                    // Logs the original 401 status and body, not the login's own error text.
                    _logger.LogError(BiosmartConsts.LogId, "Login error - {0}: {1}", ex.StatusCode, ex.Response);
                    return new List<DiagnosticsResponseDeviceState>();
                }
            }
            else {
                return new List<DiagnosticsResponseDeviceState>();
            }
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "Getting diagnostics failed with error: {0}", ex.Message);
            return new List<DiagnosticsResponseDeviceState>();
        }

        return diagnostics.DeviceState;
    }

    /// <summary>
    /// true selects a Manual search with a 5000 ms timeout; false selects Broadcast with 3000 ms.
    /// Errors and a null Device list both give an empty list, so callers cannot tell a hub with no
    /// devices from a failed call.
    /// </summary>
    public async ValueTask<ICollection<Dev_grpcDeviceInfo>> GetDevices(bool needSearchNewDevices, CancellationToken token) {
        var logWording = needSearchNewDevices ? "Devices search" : "Getting devices";
        _logger.LogDebug(BiosmartConsts.LogId, "{0} started", logWording);

        var foundDevices = new Dev_grpcFoundDeviceInfo();
        var searchType = needSearchNewDevices ? Dev_grpcFindDevicesRequestType.Manual : Dev_grpcFindDevicesRequestType.Broadcast;
        var timeout = needSearchNewDevices ? 5000 : 3000;
        Dev_grpcFindDevicesRequest request = new() {
            Timeout = timeout,
            SearchType = searchType
        };

        try {
            foundDevices = await _client.FindDevicesAsync(request, token);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "{0} failed with error - {1}: {2}", logWording, ex.StatusCode, ex.Result.Message);
            return new List<Dev_grpcDeviceInfo>();
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "{0} failed with error - {1}: {2}", logWording, ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var result = await _client.LoginAsyncEx(token);
                var (status, error) = result;
                if (status == System.Net.HttpStatusCode.OK) {
                    foundDevices = await _client.FindDevicesAsync(request, token);
                }
                else {
                    _logger.LogError(BiosmartConsts.LogId, "Login error - {0}: {1}", ex.StatusCode, ex.Response);
                    return new List<Dev_grpcDeviceInfo>();
                }
            }
            else {
                return new List<Dev_grpcDeviceInfo>();
            }
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "{0} failed with error: {1}", logWording, ex.Message);
            return new List<Dev_grpcDeviceInfo>();
        }

        if (foundDevices.Device == null) {
            return new List<Dev_grpcDeviceInfo>();
        }

        _logger.LogDebug(BiosmartConsts.LogId, "Devices found: {0}", foundDevices.Device.Count);
        return foundDevices.Device;
    }

    /// <summary>
    /// Registers a device with the hub and records it in the linked-device map if the hub reports
    /// Success. Known serials, including the seeded 0, are skipped without a request. Failures are
    /// only logged; the method returns normally and leaves the map unchanged.
    /// </summary>
    public async ValueTask AddDevice(Dev_grpcDeviceInfo deviceInfo, CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Device({0}) addition started", deviceInfo.Serial);

        // A device whose serial is not set cannot be mapped, and is skipped like a known one.
        if (deviceInfo.Serial == null || _linkedDevices.ContainsKey((long)deviceInfo.Serial)) {
            _logger.LogDebug(BiosmartConsts.LogId, "Device({0}) already added", deviceInfo.Serial);
            return;
        }

        var result = new Dev_grpcResponse();

        try {
            result = await _client.AddDeviceAsync(deviceInfo, token);
        }
        catch (ApiException ex) {
            // A non-401 ApiException is logged and falls through to the status check with the
            // response created above.
            _logger.LogError(BiosmartConsts.LogId, "Adding device ({0}) failed with error - {1}: {2}", deviceInfo.Serial, ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var retryResult = await _client.LoginAsyncEx(token);
                var (status, error) = retryResult;
                if (status == System.Net.HttpStatusCode.OK) {
                    result = await _client.AddDeviceAsync(deviceInfo, token);
                }
                else {
                    _logger.LogError(BiosmartConsts.LogId, "Login error - {0}: {1}", ex.StatusCode, ex.Response);
                }
            }
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "Adding device ({0}) failed with error: {1}", deviceInfo.Serial, ex.Message);
        }

        // The second ContainsKey check skips a serial that another caller added while the request
        // was awaited.
        if (result.Status == Dev_grpcResponseStatus.Success) {
            if (!_linkedDevices.ContainsKey((long)deviceInfo.Serial)) {
                _linkedDevices.AddOrUpdate((long)deviceInfo.Serial, deviceInfo, (long key, Dev_grpcDeviceInfo value) => deviceInfo);
                _logger.LogInformation(BiosmartConsts.LogId, "Device({0}) added successfully", deviceInfo.Serial);
            }
        }
    }

    /// <summary>
    /// Builds one relay controller per device, using the device serial as Uid, as controller Serial
    /// and as the single relay's Serial, with the device host and port, OpenTime 5000 and WaitPass
    /// false. Nothing is returned: failures are logged, so SyncDeviceTree and GetConfiguration
    /// carry on either way, though exceptions from the re-login or retry still escape.
    /// </summary>
    public async ValueTask AddRelayController(Dev_grpcDeviceInfo deviceInfo, CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Relay controller addition started (serial: {0})", deviceInfo.Serial);

        var relays = new Collection<Dev_grpcRelay>{
            new() { Serial = deviceInfo.Serial , OpenTime = 5000, WaitPass = false }
        };

        Dev_grpcRelayController request = new() {
            Uid = deviceInfo.Serial,
            Serial = deviceInfo.Serial,
            Host = deviceInfo.Host,
            Port = deviceInfo.Port,
            Relay = relays,
            Type = Dev_grpcRelayControllerType.PalmJetInternal
        };

        var result = new Dev_grpcResponse();

        try {
            result = await _client.AddRelayControllerAsync(request, token);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Relay controller (serial: {0}) addition failed with error - {1}: {2}", deviceInfo.Serial, ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var retryResult = await _client.LoginAsyncEx(token);
                var (status, error) = retryResult;
                if (status == System.Net.HttpStatusCode.OK) {
                    result = await _client.AddRelayControllerAsync(request, token);
                }
                else {
                    _logger.LogError(BiosmartConsts.LogId, "Login error - {0}: {1}", ex.StatusCode, ex.Response);
                }
            }
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "Relay controller (serial: {0}) addition failed with error: {1}", deviceInfo.Serial, ex.Message);
        }

        if (result.Status == Dev_grpcResponseStatus.Success) {
            _logger.LogInformation(BiosmartConsts.LogId, "Relay controller (serial: {0}) added successfully", deviceInfo.Serial);
        }
    }

    /// <summary>
    /// Sends the local current time, converted by BiosmartUtils.ConvertFromDatetime, to the hub.
    /// There is no re-login on 401 here, so an expired session comes back as a false result.
    /// </summary>
    public async ValueTask<(bool ok, string error)> SetTime(CancellationToken token) {
        // _client is nullable; this guard throws NullReferenceException carrying the field name
        // when it is unset.
        if (_client == null) {
            throw new NullReferenceException(nameof(_client));
        }

        var now = BiosmartUtils.ConvertFromDatetime(DateTime.Now);

        try {
            var result = await _client.SetTimeAsync(now, token);
            if (result.Status == Dev_grpcResponseStatus.Success) {
                return (true, string.Empty);
            }
            return (false, _localizer["msg_unknown_error"]);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "Time setting failed with error - {0}: {1}", ex.StatusCode, ex.Result.Message);
            return (false, ex.Result.Message);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Time setting failed with error - {0}: {1}", ex.StatusCode, ex.Response);
            return (false, ex.Response);
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "Time setting failed with error: {0}", ex.Message);
            return (false, ex.Message);
        }
    }

    /// <summary>
    /// Runs the initialize command for one serial and maps the result the same way as SetTime, with
    /// no re-login on 401.
    /// </summary>
    public async ValueTask<(bool ok, string error)> InitializeDevice(long deviceSerial, CancellationToken token) {
        if (_client == null) {
            throw new NullReferenceException(nameof(_client));
        }

        try {
            var result = await _client.InitializeAsync(deviceSerial, token);
            if (result.Status == Dev_grpcResponseStatus.Success) {
                return (true, string.Empty);
            }
            return (false, _localizer["msg_unknown_error"]);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "Device({2}) initialization failed with error - {0}: {1}", deviceSerial, ex.StatusCode, ex.Result.Message);
            return (false, ex.Result.Message);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Device({2}) initialization failed with error - {0}: {1}", deviceSerial, ex.StatusCode, ex.Response);
            return (false, ex.Response);
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "Device({1}) initialization failed with error: {0}", deviceSerial, ex.Message);
            return (false, ex.Message);
        }
    }

    /// <summary>
    /// Runs the reset command for one serial and maps the result to (ok, error) the same way as
    /// InitializeDevice.
    /// </summary>
    public async ValueTask<(bool ok, string error)> ResetDevice(long deviceSerial, CancellationToken token) {
        if (_client == null) {
            throw new NullReferenceException(nameof(_client));
        }

        try {
            var result = await _client.ResetAsync(deviceSerial, token);
            if (result.Status == Dev_grpcResponseStatus.Success) {
                return (true, string.Empty);
            }
            return (false, _localizer["msg_unknown_error"]);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "Device({2}) reset failed with error - {0}: {1}", deviceSerial, ex.StatusCode, ex.Result.Message);
            return (false, ex.Result.Message);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Device({2}) reset failed with error - {0}: {1}", deviceSerial, ex.StatusCode, ex.Response);
            return (false, ex.Response);
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "Device({1}) reset failed with error: {0}", deviceSerial, ex.Message);
            return (false, ex.Message);
        }
    }

    /// <summary>
    /// Releases nothing; the injected SmartHubClient is not disposed here.
    /// </summary>
    public void Dispose() {
    }
}
