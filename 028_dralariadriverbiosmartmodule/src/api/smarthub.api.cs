/*
 * Wraps the shared SmartHubClient for a hub that manages biometric devices, turning its calls into
 * (ok, error) tuples, async streams and settings dictionaries. Login sets the base address and
 * credentials on the client and has to run first, because the retry paths elsewhere call
 * LoginAsyncEx again without passing credentials. A ConcurrentDictionary of linked devices, keyed
 * by serial and seeded with an empty entry under key 0, is filled by SyncDeviceTree and
 * GetConfiguration and supplies the device list for event monitoring. Poll merges events and
 * diagnostics into one stream, and PerformAction routes named commands to the device helpers.
 */
using dralaria.driver.biosmart.module.consts;
using dralaria.driver.biosmart.module.service;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using System.Collections.Concurrent;

namespace dralaria.driver.biosmart.module.api;

public partial class SmarthubApi : ISmarthubApi, IDisposable {
    private readonly IStringLocalizer _localizer;
    private readonly ILogger _logger;
    /// <summary>
    /// Injected client used by every call in all parts of the class; BaseUrl and Authorize are set
    /// only in Login.
    /// </summary>
    private SmartHubClient? _client;
    /// <summary>
    /// Maps device serial to device info; its keys are sent as the device list to MonitoringAsync
    /// and returned by GetSerialsLinkedDevices, while sync and configuration code add entries.
    /// </summary>
    private ConcurrentDictionary<long, Dev_grpcDeviceInfo> _linkedDevices;

    public SmarthubApi(ILogger<SmarthubApi> logger, IStringLocalizer<BiosmartDriver> localizer, SmartHubClient smartHubClient) {
        _client = smartHubClient;
        _logger = logger;
        _localizer = localizer;
        _linkedDevices = new ConcurrentDictionary<long, Dev_grpcDeviceInfo>();
        // Key 0 gets an empty device info. SyncDeviceTree puts it back after clearing,
        // GetConfiguration skips serial 0, and AddDevice treats serial 0 as already added.
        _linkedDevices.TryAdd(0, new Dev_grpcDeviceInfo());
    }

    /// <summary>
    /// Returns (true, "") only when LoginAsyncEx reports HTTP 200; any other status returns its
    /// error text, and an exception from the login call returns its message instead of propagating.
    /// </summary>
    public async ValueTask<(bool, string)> Login(ConnectionInfo connectionInfo, CancellationToken token) {
        // Both settings are stored on the client before the request, so a failed attempt still
        // leaves the new address and credentials in place for later calls and retries.
        _client.BaseUrl = connectionInfo.BaseUrl;
        _client.Authorize(connectionInfo.Login, connectionInfo.Password);
        _logger.LogDebug(BiosmartConsts.LogId, "Login {baseUrl}", connectionInfo.BaseUrl);
        try {
            var result = await _client.LoginAsyncEx(token);
            var (status, error) = result;
            if (status == System.Net.HttpStatusCode.OK) {
                _logger.LogInformation(BiosmartConsts.LogId, "Url: {0} => Authorization successful!", connectionInfo.BaseUrl);
                return (true, "");
            }
            return (false, error);
        }
        catch (Exception ex) {
            return (false, ex.Message);
        }
    }

    /// <summary>
    /// Async iterator: nothing below runs, the clear included, until the caller starts enumerating.
    /// Example: the hub reports serials 101 and 102 and serialList is [102, 103]; the method yields
    /// (true, 102) after registering a relay controller for 102, then (false, 103).
    /// </summary>
    public async IAsyncEnumerable<(bool ok, long deviceSerial)> SyncDeviceTree(List<long> serialList, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Device tree synchronization started");
        // Clearing drops devices added earlier by AddDevice or GetConfiguration, so only what the
        // hub reports now stays linked; key 0 is restored at once.
        _linkedDevices.Clear();
        _linkedDevices.TryAdd(0, new Dev_grpcDeviceInfo());
        // false selects a Broadcast search with a 3000 ms timeout. On error GetDevices returns an
        // empty list, which leaves every requested serial unlinked.
        var devices = await GetDevices(false, token);

        foreach (var d in devices) {
            if (d.Serial != null) {
                // If the hub reports the same serial twice, the first entry is kept and the later
                // one is only logged. A device reporting serial 0 also lands here because of the
                // seeded entry.
                if (!_linkedDevices.TryAdd(d.Serial.Value, d)) {
                    _logger.LogDebug(BiosmartConsts.LogId, "Device ({0}) not added for polling", d.Serial);
                }
            }
        }

        foreach (long serial in serialList) {
            if (_linkedDevices.ContainsKey(serial)) {
                _logger.LogDebug(BiosmartConsts.LogId, "Device ({0}) is linked to SmartHub", serial);
                // A requested serial of 0 matches the seeded entry and passes its empty device
                // info on. AddRelayController logs most failures instead of returning them, so
                // (true, serial) is still yielded.
                await AddRelayController(_linkedDevices[serial], token);
                yield return (true, serial);
            }
            else {
                _logger.LogDebug(BiosmartConsts.LogId, "Device ({0}) is not linked to SmartHub", serial);
                yield return (false, serial);
            }
        }

        _logger.LogDebug(BiosmartConsts.LogId, "Device tree synchronization finished");
    }

    /// <summary>
    /// Runs until the token is cancelled, checked once per cycle: events from ReadEvents, a 300 ms
    /// pause, device states from GetDiagnostics, another pause. Items are typed object, so
    /// consumers must tell event data from device states. ReadEvents rethrows unrecovered errors,
    /// which ends the enumeration with that exception, while GetDiagnostics yields nothing on
    /// failure.
    /// </summary>
    public async IAsyncEnumerable<object> Poll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Poll has been started");
        while (!token.IsCancellationRequested) {
            var events = await ReadEvents(token);

            foreach (var item in events) {
                yield return item;
            }

            await Task.Delay(300);

            var states = await GetDiagnostics(token);

            foreach (var state in states) {
                yield return state;
            }

            await Task.Delay(300);
        }
    }

    /// <summary>
    /// With needSearch, this first runs a Manual search (5000 ms) and registers each found device
    /// and its relay controller. It then reads the device list by broadcast and yields each device
    /// with its settings, plus serial, host and firmware under param_pj_ keys.
    /// </summary>
    public async IAsyncEnumerable<(Dev_grpcDeviceInfo, Dictionary<string, object>)> GetConfiguration(bool needSearch, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Getting configuration started (needSearch = {0})", needSearch);

        if (needSearch) {
            var foundDevices = await GetDevices(true, token);

            foreach (var d in foundDevices) {
                await AddDevice(d, token);
                await AddRelayController(d, token);
            }
        }

        var devices = await GetDevices(false, token);

        foreach (var d in devices) {
            // Skips the entry with serial 0, the key used by the placeholder, and any device
            // whose Serial is null.
            if (d.Serial == null || d.Serial == 0) {
                continue;
            }
            // Unlike SyncDeviceTree, this keeps earlier entries; a serial already present keeps
            // its old device info.
            if (!_linkedDevices.TryAdd(d.Serial.Value, d)) {
                _logger.LogDebug(BiosmartConsts.LogId, "Device ({0}) already exist", d.Serial);
            }
            // GetSettings builds a new dictionary each time, and none of its keys match the three
            // added below, so these Add calls cannot collide.
            var settings = await GetSettings(d.Serial.Value, token);

            settings.Add("param_pj_serial", d.Serial);
            settings.Add("param_pj_ip", d.Host);
            settings.Add("param_pj_firmware", d.Firmware);
            yield return (d, settings);
        }

        _logger.LogInformation(BiosmartConsts.LogId, "Getting configuration finished successfully");
    }

    /// <summary>
    /// SET_TIME ignores deviceSerial; INITIALIZE and RESET pass it on. Any other name throws, so
    /// callers get an exception rather than a (false, error) tuple.
    /// </summary>
    public async ValueTask<(bool ok, string error)> PerformAction(string action, long deviceSerial, CancellationToken token) {
        switch (action) {
            case "SET_TIME":
                return await SetTime(token);
            case "INITIALIZE":
                return await InitializeDevice(deviceSerial, token);
            case "RESET":
                return await ResetDevice(deviceSerial, token);
            default: throw new Exception("Action not supported");
        }
    }

    /// <summary>
    /// Maps known parameter ids to param_ keys and ignores unknown ids. A 401 triggers one re-login
    /// and retry. A failed re-login, any other ApiException or a failing retry reaches the caller,
    /// because exceptions thrown inside a catch block are not caught by the sibling catch below.
    /// </summary>
    public async ValueTask<Dictionary<string, object>> GetSettings(long deviceSerial, CancellationToken token) {
        var settingsResponse = new Dev_grpcSettingsResponse();
        var settings = new Dictionary<string, object>();
        try {
            settingsResponse = await _client.GetSettingsAsync(deviceSerial, token);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Getting device ({0}) settings failed with error - {1}: {2}", deviceSerial, ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var result = await _client.LoginAsyncEx(token);
                var (status, error) = result;
                if (status == System.Net.HttpStatusCode.OK) {
                    settingsResponse = await _client.GetSettingsAsync(deviceSerial, token);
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
            _logger.LogError(BiosmartConsts.LogId, "Getting device ({0}) settings failed with error: {1}", deviceSerial, ex.Message);
        }

        // Dictionary.Add throws ArgumentException if the response lists the same id twice.
        foreach (var parameter in settingsResponse.Settings.Parameter) {
            switch (parameter.Id) {
                case "identification.mode":
                    settings.Add("param_pj_access_mode", parameter.ValueUint.Value); break;
                case "temperature_sensor.use":
                    settings.Add("param_pj_temp_enable", parameter.ValueBool.Value); break;
                case "temperature_sensor.compensation":
                    settings.Add("param_pj_temp_compensation", parameter.ValueDouble.Value); break;
                case "temperature_sensor.min":
                    settings.Add("param_pj_temp_min", parameter.ValueDouble.Value); break;
                case "temperature_sensor.max":
                    settings.Add("param_pj_temp_max", parameter.ValueDouble.Value); break;
                case "temperature_sensor.grant_access_on_fail":
                    settings.Add("param_pj_access_on_fail", parameter.ValueBool.Value); break;
                case "temperature_sensor.measure_try_count":
                    settings.Add("param_pj_measure_try_count", parameter.ValueUint.Value); break;
                case "common.direction":
                    // Direction, quality and both delays are stored as int through an explicit
                    // cast; the other values keep the type the response gives them.
                    settings.Add("param_pj_direction", (int)parameter.ValueUint.Value.Value); break;
                case "logevents.save_event_images":
                    settings.Add("param_sh_save_images", parameter.ValueBool.Value); break;
                case "identification.quality":
                    settings.Add("param_sh_quality", (int)parameter.ValueUint.Value.Value); break;
                case "identification.antispoofing.use":
                    settings.Add("param_sh_antispoofing_enable", parameter.ValueBool.Value); break;
                case "identification.delay.success":
                    settings.Add("param_sh_delay_success", (int)parameter.ValueUint.Value.Value); break;
                case "identification.delay.failed":
                    settings.Add("param_sh_delay_failed", (int)parameter.ValueUint.Value.Value); break;
            }
        }
        return settings;
    }

    /// <summary>
    /// The typed ApiException&lt;GooglerpcStatus&gt; is handled first and returns its status
    /// message. Other ApiExceptions re-login and retry once on 401 or return the response body.
    /// Anything else returns its message. Success requires Status == Success; otherwise the
    /// localized msg_unknown_error text is returned.
    /// </summary>
    public async ValueTask<(bool ok, string error)> SetSettings(Dev_grpcSettingsRequest settings, CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Uploading settings to device({0}) started", settings.Device);
        var result = new Dev_grpcResponse();

        try {
            result = await _client.SetSettingsAsync(settings, token);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "Set settings (serial: {2}) failed with error - {0}: {1}", settings.Device, ex.StatusCode, ex.Result.Message);
            return (false, ex.Result.Message);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Set settings (serial: {2}) failed with error - {0}: {1}", settings.Device, ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var retryResult = await _client.LoginAsyncEx(token);
                var (status, error) = retryResult;
                if (status == System.Net.HttpStatusCode.OK) {
                    result = await _client.SetSettingsAsync(settings, token);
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
            _logger.LogError(BiosmartConsts.LogId, "Set settings (serial: {1}) failed with error: {0}", settings.Device, ex.Message);
            return (false, ex.Message);
        }

        if (result.Status == Dev_grpcResponseStatus.Success) {
            _logger.LogInformation(BiosmartConsts.LogId, "Uploading settings to device({0}) finished successfully", settings.Device);
            return (true, string.Empty);
        }
        return (false, _localizer["msg_unknown_error"]);
    }

    /// <summary>
    /// Same flow as SetSettings, for relay actions. A failed re-login or a failing retry throws to
    /// the caller instead of returning a tuple.
    /// </summary>
    public async ValueTask<(bool ok, string error)> UpdateRelayActions(Dev_grpcRelayAction relayParams, CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Update relay actions started (serial: {0})", relayParams.Serial);

        var result = new Dev_grpcResponse();

        try {
            result = await _client.UpdateRelayActionsAsync(relayParams, token);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "Update relay (serial: {2}) actions failed with error - {0}: {1}", relayParams.Serial, ex.StatusCode, ex.Result.Message);
            return (false, ex.Result.Message);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Update relay (serial: {2}) actions failed with error - {0}: {1}", relayParams.Serial, ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var retryResult = await _client.LoginAsyncEx(token);
                var (status, error) = retryResult;
                if (status == System.Net.HttpStatusCode.OK) {
                    result = await _client.UpdateRelayActionsAsync(relayParams, token);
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
            _logger.LogError(BiosmartConsts.LogId, "Update relay (serial: {1}) actions failed with error: {0}", relayParams.Serial, ex.Message);
            return (false, ex.Message);
        }

        if (result.Status == Dev_grpcResponseStatus.Success) {
            _logger.LogInformation(BiosmartConsts.LogId, "Update relay actions finished successfully (serial: {0})", relayParams.Serial);
            return (true, string.Empty);
        }
        return (false, _localizer["msg_unknown_error"]);
    }

    /// <summary>
    /// Polling loop that yields only events, with a 500 ms pause per cycle. A 401 re-logs in and is
    /// retried on the next pass rather than inline. Other errors are logged and rethrown, ending
    /// the stream.
    /// </summary>
    public async IAsyncEnumerable<Dev_grpcEventData> Poll_old([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Poll has been started");

        if (_client == null) {
            throw new NullReferenceException(nameof(_client));
        }

        while (!token.IsCancellationRequested) {
            Dev_grpcLogEvents events = new();
            try {
                // The whole key set, seeded 0 included, is sent as the device list.
                // ConcurrentDictionary.Keys is a snapshot, so map changes take effect on the next
                // cycle.
                events = await _client.MonitoringAsync(new() { Device = _linkedDevices.Keys }, token);
            }
            catch (ApiException ex) {
                _logger.LogError(BiosmartConsts.LogId, "Device monitoring failed with error - {0}: {1}", ex.StatusCode, ex.Response);
                if (ex.StatusCode == 401) {
                    var result = await _client.LoginAsyncEx(token);
                    var (status, error) = result;
                    if (status != System.Net.HttpStatusCode.OK) {
                        throw new Exception(error);
                    }
                    // The pause and continue skip yielding for this pass; the request is repeated
                    // on the next pass.
                    await Task.Delay(500);
                    continue;
                }
                else {
                    throw;
                }
            }
            catch (Exception ex) {
                _logger.LogError(BiosmartConsts.LogId, "Device monitoring failed with error: {0}", ex.Message);
                throw;
            }

            foreach (var item in events.Events) {
                yield return item;
            }

            await Task.Delay(500);
        }
    }
}
