/*
 * Reads a Perco controller's configuration through the v3 messaging inherited from BaseApi and
 * reshapes it into a ReadConfigResponse holding a tree of internal devices, and also answers
 * single queries for the user count, a user name and the device time zone. Single queries go
 * through PushMessage, which awaits one typed reply. The reader, executor and I/O lists go through
 * Subscribe, which streams replies under a time limit, followed by Unsubscribe.
 * DownloadConfiguration drains the reader list before the executor list because each executor
 * device is built from the readers already collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.model.v3;
using dralaria.driver.perco.module.api.model.v3.config.executor;
using dralaria.driver.perco.module.api.model.v3.config.io;
using dralaria.driver.perco.module.api.model.v3.config.reader;
using dralaria.driver.perco.module.api.models;
using dralaria.driver.perco.module.api.models.v3.access;
using dralaria.driver.perco.module.constants;
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.utils;

namespace dralaria.driver.perco.module.api.impl.api_v3;

/// <summary>
/// Each reply's status field is compared with the literal "ok"; any other value counts as failure
/// and is skipped or turned into a failed ApiResult.
/// </summary>
public sealed class Grubber : BaseApi, IGrubberApi
{
    /// <summary>
    /// Used only as the "address" setting of the reported top-level device; no request here targets
    /// it.
    /// </summary>
    private readonly IPAddress _address;
    /// <summary>
    /// Supplies UnitDownloadTimeout, which limits how long each list subscription is read.
    /// </summary>
    private readonly PercoOptions _options;
    
    public Grubber(ILogger logger, PercoOptions options, ChannelWriter<DataContainer<object>> writer,
        ChannelReader<RawJson> reader, IPAddress address) : base(logger, writer, reader)
    {
        _address = address;
        _options = options;
    }
    
    
    
    /// <summary>
    /// Builds the full device tree: top-level settings come from sysinfo, executors (with reader
    /// children) and I/O pads become child devices. The result is always marked successful with
    /// code 0.
    /// </summary>
    public async Task<ApiResult<ReadConfigResponse>> DownloadConfiguration(
        CancellationToken token = default)
    {
        
        Logger.LogDebug(new EventId(108, "Perco S-30"), "Grubber API Perco v3: Download configuration");
        var sysinfoGet = new GetCommand()
        {
            Get = "sysinfo"
        };

        var sys = await  PushMessage<dralaria.driver.perco.module.api.model.v3.config.system.Sysinfo>(sysinfoGet.Get, sysinfoGet, token);
        List<IInternalDevice> internalDevices = new List<IInternalDevice>();


        List<ReaderConfig> readers = new List<ReaderConfig>();
        
        Logger.LogDebug(new EventId(108, "Perco S-30"), "Getting readers");
        // Readers must be fully collected first, since fillExec looks up each executor's readers
        // in this list.
        await foreach (var tmp in getReaders(token))
        {
            readers.Add(tmp);   
        }
        
        Logger.LogDebug(new EventId(108, "Perco S-30"), "Getting executers");
        await foreach (var tmp in getExec(token))
        {
            // A foreach iteration variable is read-only and cannot be passed by ref, so it is
            // copied into a local first.
            var t1 = tmp;
            fillExec(ref internalDevices, ref t1, readers);
        }
        

        Logger.LogDebug(new EventId(108, "Perco S-30"), "Getting IO");
        await foreach (var tmp in  getIO(token))
        {
            // Pads are reported one-based: a pad with Number 0 gets Address 1 and an "address"
            // setting of 1.
            internalDevices.Add(new InternalDevice()
            {
                Address = tmp.Number + 1,
                DeviceType = "DRALARIA_PERCO_PAD",
                Settings = new()
                {
                    { "address", tmp.Number +1},
                    { "function", tmp.Function},
                    { "normal_state", tmp.NormalState},
                    { "resource_number",  tmp.ResourceNumber},
                    { "debounce",  tmp.Debounce},
                    { "resource_direction",  tmp.ResourceDirection},
                }
            });
        }

        // Password is sent as empty and is_server as 0; the product name is upper-cased for
        // type_device.
        return new ApiResult<ReadConfigResponse>(true, "", 0, new ReadConfigResponse(string.Empty,
            "DRALARIA_PERCO", new Dictionary<string, object>()
            {
                { "address", _address.ToString() },
                { "mac", sys.Body.MAC },
                { "password", string.Empty },
                { "mask", sys.Body.MaskDefault },
                { "version",  sys.Body.VersionApp },
                { "type_device",  sys.Body.Product.ToUpper() },
                { "is_server", 0 },
            },internalDevices));
    }

    /// <summary>
    /// Returns the same top-level settings as DownloadConfiguration from one sysinfo request, with
    /// an empty child list.
    /// </summary>
    public async Task<ApiResult<ReadConfigResponse>> GetDevice(
        CancellationToken token = default)
    {
        var sysinfoGet = new GetCommand()
        {
            Get = "sysinfo"
        };
        var sys = await  PushMessage<dralaria.driver.perco.module.api.model.v3.config.system.Sysinfo>(sysinfoGet.Get, sysinfoGet, token);
        return new ApiResult<ReadConfigResponse>(true, "", 0, new ReadConfigResponse(string.Empty,
            "DRALARIA_PERCO", new Dictionary<string, object>()
            {
                { "address", _address.ToString() },
                { "mac", sys.Body.MAC },
                { "password", string.Empty },
                { "mask", sys.Body.MaskDefault },
                { "version",  sys.Body.VersionApp },
                { "type_device",  sys.Body.Product.ToUpper() },
                { "is_server", 0 },
            },Array.Empty<IInternalDevice>()));
    }

    /// <summary>
    /// Streams executor entries whose status is "ok"; entries with any other status are logged and
    /// then dropped.
    /// </summary>
    private async IAsyncEnumerable<dralaria.driver.perco.module.api.model.v3.config.executor.Exec> getExec([EnumeratorCancellation]CancellationToken token)
    {
        var execGet = new ExecGet(new Headers(), "exdev");
        // The linked source keeps the caller's cancellation and adds the UnitDownloadTimeout limit
        // to the subscription.
        using var tko = CancellationTokenSource.CreateLinkedTokenSource(token);
        tko.CancelAfter(_options.UnitDownloadTimeout);
        
        await foreach ( var f in Subscribe<ExecAnswerResult>(execGet.Get, execGet, tko.Token))
        {
            Logger.LogDebug(new EventId(108, "Perco S-30"), "Perco v3 exec is got: Result {result}", f);
            var answer = f.Answer;
            if (answer.Exdev != "ok")
                continue;
            yield return f.Exdev;
        }
        
        // Uses the caller's token, not the linked one, because the linked token's timeout may
        // already have fired.
        await Unsubscribe(execGet.Get, token);
    }

    /// <summary>
    /// Adds one executor device to internalDevices, with the readers whose ExdevNumber points to it
    /// as children.
    /// </summary>
    private void fillExec(ref List<IInternalDevice> internalDevices, ref Exec exec, List<ReaderConfig> readers)
    {
        var execNumber = exec.Number;
        // Matching compares strings, so ExdevNumber must equal the decimal text of the executor
        // number: "2" matches executor 2, "02" does not.
        var readersOfExec = readers.Where(x => x.ExdevNumber == execNumber.ToString());

        // The executor device is one-based: executor Number 0 gets Address 1 and an "address"
        // setting of 1.
        InternalDevice invalid = new InternalDevice()
        {
            Address = execNumber + 1,
            DeviceType = "DRALARIA_PERCO_EXEC",
        };
        
        invalid.Settings = new Dictionary<string, object>()
        {
            { "address", execNumber+ 1 },
        };


        var invalidReader = readersOfExec.FirstOrDefault();
        // With no matching reader, a single rs485 reader with direction 0 is added, using Address
        // Number+4 and an "address" setting of Number+5; executor 0 gives 4 and 5. Matched readers
        // keep their own Number as Address and Number+1 as the setting, so reader 2 gives 2 and 3.
        invalid.Children = invalidReader.Equals(default(ReaderConfig))
            ? new List<InternalDevice>()
            {
                new InternalDevice()
                {
                    Address = execNumber + 4,
                    DeviceType = "DRALARIA_PERCO_READER",
                    Settings = new()
                    {
                        { "address", execNumber + 5 },
                        { "type", "rs485"},
                        { "direction",  0},
                    }
                }
            }
            : readersOfExec.Select(x => new InternalDevice()
            {
                Address = x.Number,
                DeviceType = "DRALARIA_PERCO_READER",
                Settings = new()
                {
                    { "address", x.Number + 1 },
                    { "type", x.Type},
                    { "direction",  x.ExdevDirection},
                }
            }).ToList();
        // Only the executor is added at the top level; its readers stay in Children.
        internalDevices.Add(invalid);
    }

    /// <summary>
    /// Streams I/O pad entries whose status is "ok", under the same timeout and unsubscribe pattern
    /// as getExec.
    /// </summary>
    private async IAsyncEnumerable<dralaria.driver.perco.module.api.model.v3.config.io.IO> getIO([EnumeratorCancellation]CancellationToken token)
    {
        var padGet = new IOConfigGet(new Headers(), "pad");
        using var tko = CancellationTokenSource.CreateLinkedTokenSource(token);
        tko.CancelAfter(_options.UnitDownloadTimeout);
        
        await foreach ( var f in Subscribe<IOConfigAnswer>(padGet.Get, padGet, tko.Token))
        {
            Logger.LogDebug(new EventId(108, "Perco S-30"), "Perco v3 io is got: Result {result}", f);
            var answer = f.PadAnswer;
            if (answer.IO != "ok")
                continue;
            yield return f.Pad;
        }
        
        // Unsubscribes with the caller's token so that an elapsed download timeout cannot cancel
        // the cleanup.
        await Unsubscribe(padGet.Get, token);
    }
    
    /// <summary>
    /// Streams reader entries whose status is "ok", under the same timeout and unsubscribe pattern
    /// as getExec.
    /// </summary>
    private async IAsyncEnumerable<ReaderConfig> getReaders([EnumeratorCancellation]CancellationToken token)
    {
        var readerGet = new ReaderConfigGet(new Headers(), "reader");
        using var tko = CancellationTokenSource.CreateLinkedTokenSource(token);
        tko.CancelAfter(_options.UnitDownloadTimeout);
        
        await foreach ( var f in Subscribe<ReaderGetResult>(readerGet.Get, readerGet, tko.Token))
        {
            Logger.LogDebug(new EventId(108, "Perco S-30"), "Perco v3 reader is got: Result {result}", f);
            var answer = f.Answer;
            if (answer.Reader != "ok")
                continue;
            yield return f.Reader;
        }
        
        await Unsubscribe(readerGet.Get, token);
    }

    public async Task<ApiResult<int>> GetUserCount(CancellationToken token = default)
    {
        var res = await PushMessage<UserCountResult>("user_count", AccessFactories.CreateUserCountMessage(), token);
        
        // On any status other than "ok", returns code -1 and a count of -1 rather than the device
        // value.
        return res.Answer.UserCount == "ok" ? new ApiResult<int>(true, "", 0, res.UserCount.Value) : new ApiResult<int>(false, "", -1, -1);
    }

    public async Task<ApiResult<string>> GetUsername(string acct, CancellationToken token)
    {
        var res = await PushMessage<UserResult>("user", AccessFactories.CreateGetUsernameMessage(acct), token);
        
        // On failure, returns code -1 and an empty name.
        return res.Answer.User == "ok" ? new ApiResult<string>(true, "", 0, res.User.Name) : new ApiResult<string>(false, "", -1, string.Empty);
    }

    public async Task<ApiResult<DateTimeOffset>> GetDeviceTimeZoneOffset(CancellationToken token)
    {
        var res = await PushMessage<GetGmtTimezoneResult>("settings", AccessFactories.CreateGetTimezoneSettingsMessage(),token);
        if (res.Answer.Settings == "ok")
        {
            // RevertedGmt yields text that is parsed with the pattern 'GMT' followed by an hour
            // offset, so "GMT+3" becomes an offset of +03:00.
            var value = res.Timezone.RevertedGmt();
            Logger.LogDebug(new EventId(108, "Perco S-30"), "Device timezone is {0}", value);
            return new ApiResult<DateTimeOffset>(true, "", 0, DateTimeOffset.ParseExact(value, "'GMT'z", System.Globalization.CultureInfo.InvariantCulture));
        }

        Logger.LogWarning(new EventId(108, "Perco S-30"), "Failed to get device timezone");
        // On a status other than "ok", returns code -1 with a default DateTimeOffset.
        return new ApiResult<DateTimeOffset>(false, "", -1, default);
    }
}
