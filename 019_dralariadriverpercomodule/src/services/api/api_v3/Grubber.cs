/*
 * Reads a Perco v3 controller's identity and hardware layout over the transport and turns them
 * into a ConfigOutput tree. Each query goes through BaseApi's PushMessage for single replies or
 * Subscribe and Listen for streamed ones. DownloadConfiguration first collects every reader,
 * because fillExec attaches them to executors by executor number. It then adds pad areas built
 * from the IO list. The same class also handles user and fingerprint queries, fingerprint
 * enrollment that reports progress on a data bus, and reading the device clock in the device's own
 * time zone.
 */
using System.Globalization;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.transports;
using dralaria.driver.perco.module.services.api.extensions;
using dralaria.driver.perco.module.services.transports.models.v3;
using dralaria.driver.perco.module.services.transports.models.v3.access;
using dralaria.driver.perco.module.services.transports.models.v3.command;
using dralaria.driver.perco.module.services.transports.models.v3.config.executor;
using dralaria.driver.perco.module.services.transports.models.v3.config.interfaces;
using dralaria.driver.perco.module.services.transports.models.v3.config.io;
using dralaria.driver.perco.module.services.transports.models.v3.config.reader;
using dralaria.driver.perco.module.services.transports.models.v3.config.system;
using dralaria.driver.perco.module.services.transports.models.v3.events;
using dralaria.driver.perco.module.utils;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.services.api.api_v3;

/// <summary>
/// Takes the controller's IP address only to report it in the device settings; all traffic goes
/// through the transport handed to BaseApi.
/// </summary>
internal sealed class Grubber (
    ILogger logger,
    PercoOptions options,
    PercoTransport transport,
    IPAddress address,
    IStringLocalizer localizer)
    : BaseApi(logger, transport), IGrubberApi
{
    /// <summary>
    /// The address, options and localizer stay fixed for the instance's lifetime; options supply
    /// the download and fingerprint timeouts.
    /// </summary>
    private readonly IPAddress        _address   = address;
    private readonly PercoOptions     _options   = options;
    private readonly IStringLocalizer _localizer = localizer;

    public async Task<ApiResult<ConfigOutput>> DownloadConfiguration(CancellationToken token = default)
    {
        Logger.LogDebug(DriverConsts.LogId, "Grubber API Perco v3: Download configuration");

        // The sysinfo reply is used without checking its answer status, so its Body fields are
        // read as returned.
        var command = new GetCommand { Get = "sysinfo" };
        var sys     = await PushMessage<Sysinfo>(command.Get, command, token);

        var internalDevices = new List<DeviceOutput>();
        var readers         = new List<ReaderConfig>();

        Logger.LogDebug(DriverConsts.LogId, "Getting readers");
        // Readers must be fully collected before executors are processed, since fillExec filters
        // this list for each executor.
        await foreach (var reader in getReaders(token))
            readers.Add(reader);

        Logger.LogDebug(DriverConsts.LogId, "Getting executors");
        await foreach (var ev in getExec(token))
        {
            var exec = ev;
            // fillExec appends exactly one executor node per executor to internalDevices, with its
            // readers as children.
            fillExec(ref internalDevices, ref exec, readers);
        }

        Logger.LogDebug(DriverConsts.LogId, "Getting IO");
        var io = await getIO(token);
        // The three pad areas get fixed area numbers 1, 2 and 3, each built from the same IO list.
        internalDevices.Add(io.CreatePadArea("DRALARIA_PERCO_PADS_INPUTS", 1));
        internalDevices.Add(io.CreatePadArea("DRALARIA_PERCO_PADS_OUTPUTS", 2));
        internalDevices.Add(io.CreatePadArea("DRALARIA_PERCO_PADS_SYS", 3));

        var settings = SettingRequest.Create();
        var systemSettingsTask = PushMessage<ServerResult>("settings", settings, token);

        var device = new ConfigOutput(
            string.Empty,
            "DRALARIA_PERCO",
            new Dictionary<string, object>
            {
                ["address"]     = _address.ToString(),
                ["mac"]         = sys.Body.MAC,
                ["mask"]        = sys.Body.MaskDefault,
                ["version"]     = sys.Body.VersionApp,
                ["type_device"] = sys.Body.Product.ToUpper()
            },
            internalDevices);

        // The result always reports success with code 0; failures in the calls above surface as
        // exceptions rather than as a false result.
        return new ApiResult<ConfigOutput>(true, string.Empty, 0, device);
    }

    public async Task<ApiResult<ConfigOutput>> GetDevice(CancellationToken token = default)
    {
        var command = new GetCommand { Get = "sysinfo" };
        // Sends the same sysinfo query as DownloadConfiguration but returns the device alone, with
        // an empty password and no child devices.
        var sys     = await PushMessage<Sysinfo>(command.Get, command, token);

        var info = new ConfigOutput(
            string.Empty,
            "DRALARIA_PERCO",
            new Dictionary<string, object>
            {
                ["address"]     = _address.ToString(),
                ["mac"]         = sys.Body.MAC,
                ["password"]    = string.Empty,
                ["mask"]        = sys.Body.MaskDefault,
                ["version"]     = sys.Body.VersionApp,
                ["type_device"] = sys.Body.Product.ToUpper()
            },
            Array.Empty<DeviceOutput>()
        );

        return new ApiResult<ConfigOutput>(true, string.Empty, 0, info);
    }

    private void fillExec(
        ref List<DeviceOutput> internalDevices,
        ref Exec exec,
        List<ReaderConfig> readers)
    {
        // Executor numbers are zero-based on the device, and device addresses are one-based, so
        // executor 0 becomes address 1.
        var execNumber = exec.Number;
        // Reader configs store the executor number as a string, so the match compares text; the
        // query stays lazy and is re-run by each use below.
        var execReaders = readers.Where(x =>
                x.ExdevNumber == execNumber.ToString());
        var readersByDirection = execReaders.GroupBy(x => x.ExdevDirection);

        var execDevice = new DeviceOutput
        {
            Address = execNumber + 1,
            DeviceType = "DRALARIA_PERCO_EXEC",
            Settings = new Dictionary<string, object>
            {
                ["address"] = execNumber + 1
            }
        };

        // FirstOrDefault yields the default ReaderConfig when no reader belongs to this executor,
        // which selects the single fallback reader below.
        if (!execReaders.FirstOrDefault().Equals(default(ReaderConfig)))
        {
            execDevice.Children = readersByDirection.Select(groupByDirection =>
            {
                var rd = new DeviceOutput();
                // A direction of "0" gives address 1 and "1" gives address 2. An unparsable
                // direction leaves result at 0, so Address and the settings both become 1.
                var directionInt = int.TryParse(groupByDirection.FirstOrDefault().ExdevDirection, out int result)
                    ? result + 1
                    : 1;
                rd.Address = directionInt;
                rd.DeviceType = "DRALARIA_PERCO_READER";
                rd.Settings = new Dictionary<string, object>
                {
                    ["address"]   = result + 1,
                    ["direction"] = result,
                };

                // Each reader config in the direction group becomes a child of that direction
                // node, so several readers sharing a direction sit under one node.
                rd.Children = groupByDirection.Select(rConfig => rConfig.Create());

                return rd;
            }).ToList();
        }
        else
        {
            var exReaders = new List<DeviceOutput>(1);
            // SetCount gives the list a count of 1 so the element can be written straight through
            // the span.
            CollectionsMarshal.SetCount(exReaders, 1);
            var span = CollectionsMarshal.AsSpan(exReaders);
            var index = 0;

            // With no configured readers, one RS-485 reader is assumed at direction 0. For
            // executor 0 the node address is 4 and the settings address is 5.
            span[index++] = new()
                {
                    Address = execNumber + 4,
                    DeviceType = "DRALARIA_PERCO_READER",
                    Settings = new Dictionary<string, object>
                    {
                        ["address"]   = execNumber + 5,
                        ["type"]      = "rs485",
                        ["direction"] = 0
                    }
                };

            execDevice.Children = exReaders;
        }

        internalDevices.Add(execDevice);
    }

    public async Task<ApiResult<int>> GetUserCount(CancellationToken token = default)
    {
        // The reply's answer field must be "ok" before UserCount is read; any other answer gives
        // code -1 with value -1.
        var result = await PushMessage<UserCountResult>("user_count", AccessFactories.CreateUserCountMessage(), token);
        return result.Answer.UserCount == "ok"
            ? new ApiResult<int>(true, string.Empty, 0, result.UserCount!.Value)
            : new ApiResult<int>(false, string.Empty, -1, -1);
    }

    public async Task<ApiResult<string>> GetUsername(string acct, CancellationToken token)
    {
        // The user name is taken only when the answer is "ok"; otherwise the result fails with an
        // empty string.
        var result = await PushMessage<UserResult>("user", AccessFactories.CreateGetUsernameMessage(acct), token);
        return result.Answer.User == "ok"
            ? new ApiResult<string>(true, string.Empty, 0, result.User!.Name)
            : new ApiResult<string>(false, string.Empty, -1, string.Empty);
    }

    public async IAsyncEnumerable<Finger> GetFingerPrints(
        string acct,
        [EnumeratorCancellation] CancellationToken token)
    {
        // The linked source ends the stream when either the caller cancels or
        // FingerprintsResponseTimeout elapses, whichever comes first.
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);

        cts.CancelAfter(_options.FingerprintsResponseTimeout);
        var getFingerMessage = AccessFactories.CreateGetFingerMessage(acct);
        var subscriptionFingerTask = Subscribe<FingerResult>(getFingerMessage.Get, getFingerMessage, cts.Token);
        // The subscription may return several replies, one per stored template, and each is
        // checked on its own.
        await foreach (var (finger, fingerData) in subscriptionFingerTask)
        {
            // A reply that is not "ok" or has no template data is logged and skipped, so the loop
            // keeps reading the remaining fingers.
            if (finger!.Finger != "ok" || string.IsNullOrEmpty(fingerData!.Value))
            {
                Logger.LogDebug(DriverConsts.LogId,
                    "Perco v3 failed to read finger template. Error: {0}",
                    finger.Finger);
                continue;
            }

            Logger.LogDebug(DriverConsts.LogId, "Perco v3 finger template is got: Result {0}", fingerData);
            yield return fingerData!;
        }
    }

    public async Task<ApiResult<string>> ScanFingerPrint(
        IReader reader,
        IDataBus<IIxrarenModel> bus,
        string acct,
        int fingerNum,
        uint timeout = 30,
        bool capture = true,
        CancellationToken token = default)
    {
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        
        // The local timeout matches the timeout sent to the device in seconds, so listening stops
        // at about the time the device gives up scanning. For example, the default of 30 stops it
        // after 30 seconds.
        cts.CancelAfter(TimeSpan.FromSeconds(timeout));
        const string awaitedObj = "event_finger";

        var scanFingerMessage = AccessFactories.CreateScanFingerMessage(reader, acct, fingerNum, timeout, capture);

        // The control command uses the caller's token, not the timed one, so only the event wait
        // below is bounded by the timeout.
        var fingerCtrlResult = await PushMessage<FingerControlResult>(scanFingerMessage.Control, scanFingerMessage, token);

        if (fingerCtrlResult.Answer.Finger != "ok")
        {
            return new ApiResult<string>(false, string.Empty, -1, string.Empty);
        }

        // Listening starts only after the device accepts the command, so a refused command returns
        // failure without waiting for events.
        var subscriptionFingerEventTask = Listen<FingerEventAnswer>(awaitedObj, cts.Token);
        await foreach (var fingerEvent in subscriptionFingerEventTask)
        {
            // Image events are skipped without reaching the bus; every other named event is turned
            // into a localized system info event for the reader.
            if (fingerEvent.FingerEvent.Event == "image")
            {
                continue;
            }

            if (!string.IsNullOrEmpty(fingerEvent.FingerEvent.Event))
            {
                var evMessage = EventExtension.CreateSysInfoEvent(reader, _localizer, fingerEvent.FingerEvent.Event);
                await bus.Write(evMessage, token);
            }

            // The first event that carries a template ends the scan successfully; a stream that
            // ends without one falls through to the failure result.
            if (!string.IsNullOrEmpty(fingerEvent.FingerEvent.Template))
            {
                return new ApiResult<string>(true, string.Empty, 0, fingerEvent.FingerEvent.Template);
            }
        }

        return new ApiResult<string>(false, string.Empty, -1, string.Empty);
    }

    public async Task<ApiResult<DateTimeOffset>> GetDeviceTimeZoneOffset(CancellationToken token)
    {
        try
        {
            // Time zone and system time are fetched one after the other, and both answers must be
            // "ok" before either value is used.
            var timezone = await PushMessage<GetGmtTimezoneResult>(
                "settings",
                AccessFactories.CreateGetTimezoneSettingsMessage(),
                token);
            var time = await
                PushMessage<GetSysTimeResult>("systime", AccessFactories.CreateGetSysTimeMessage(), token);


            if (timezone!.Answer.Settings == "ok" && time!.Answer.SysTime == "ok")
            {
                // The reverted GMT string is parsed with the format 'GMT'z, so "GMT+3" gives an
                // offset of +03:00. A missing time zone falls back to the host's local offset.
                var revGmt = timezone.Timezone?.RevertedGmt();
                var offset = revGmt switch
                {
                    null => DateTimeOffset.Now.Offset,
                    _ => DateTimeOffset.ParseExact(revGmt, "'GMT'z", CultureInfo.InvariantCulture).Offset
                };
                // The device time arrives as Unix seconds and is shifted to the device offset. For
                // example, 0 with +03:00 gives 1970-01-01 03:00 +03:00.
                var dt = DateTimeOffset.FromUnixTimeSeconds(time.Time!.Value).ToOffset(offset);
                Logger.LogDebug(DriverConsts.LogId, "Device date is {0}", dt);
                return new ApiResult<DateTimeOffset>(true, string.Empty, 0, dt);
            }

            Logger.LogWarning(DriverConsts.LogId, "Failed to get device timezone");
            return new ApiResult<DateTimeOffset>(false, "", -1, default);
        }
        catch (Exception ex)
        {
            // Any failure, including a parse error or a null time value, is logged at debug level
            // and returned as a failed result with a default value.
            Logger.LogDebug(DriverConsts.LogId, "Exception on time device. Message: {0}", ex.Message);
            return new ApiResult<DateTimeOffset>(false, "", -1, default);
        }
    }

    /// <summary>
    /// Streams executor configs, bounded by UnitDownloadTimeout. Every reply is logged, but only
    /// those answered "ok" are yielded.
    /// </summary>
    private async IAsyncEnumerable<Exec> getExec([EnumeratorCancellation] CancellationToken token)
    {
        var message = new ExecGet(new requestHeader(), "exdev");
        using var tkn     = CancellationTokenSource.CreateLinkedTokenSource(token);
        tkn.CancelAfter(_options.UnitDownloadTimeout);
        var subscription = Subscribe<ExecAnswerResult>(message.Get, message, tkn.Token);
        await foreach (var (result, exec) in subscription)
        {
            Logger.LogDebug(DriverConsts.LogId, "Perco v3 exec is got: Result {result}", exec);
            if (result.Exdev == "ok")
                yield return exec;
        }
    }

    /// <summary>
    /// Collects every pad reply answered "ok" into an array, so DownloadConfiguration can build all
    /// three pad areas from the same list.
    /// </summary>
    private async Task<IEnumerable<IO>> getIO(CancellationToken token)
    {
        var message = new IOConfigGet(new requestHeader(), "pad");
        var pads    = Array.Empty<IO>().AsEnumerable();
        using var tkn     = CancellationTokenSource.CreateLinkedTokenSource(token);
        tkn.CancelAfter(_options.UnitDownloadTimeout);
        var subscription = Subscribe<IOConfigAnswer>(message.Get, message, tkn.Token);
        await foreach (var (result, io) in subscription)
        {
            Logger.LogDebug(DriverConsts.LogId, "Perco v3 io is got: Result {result}", io);
            if (result.IO == "ok")
                pads = pads.Append(io);
        }

        return pads.ToArray();
    }

    /// <summary>
    /// Streams reader configs in the same way as getExec, with the same timeout, and drops replies
    /// whose answer is not "ok".
    /// </summary>
    private async IAsyncEnumerable<ReaderConfig> getReaders([EnumeratorCancellation] CancellationToken token)
    {
        var message  = new ReaderConfigGet(new requestHeader(), "reader");
        using var tkn     = CancellationTokenSource.CreateLinkedTokenSource(token);
        tkn.CancelAfter(_options.UnitDownloadTimeout);
        var subscription = Subscribe<ReaderGetResult>(message.Get, message, tkn.Token);
        await foreach (var (result, reader) in subscription)
        {
            Logger.LogDebug(DriverConsts.LogId, "Perco v3 reader is got: Result {result}", reader);
            if (result.Reader == "ok")
                yield return reader;
        }
    }
}
