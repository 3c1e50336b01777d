/*
 * Reads a controller's system information and device layout over a transport and turns them into a
 * ConfigOutput tree for the driver. DownloadConfiguration requests system info, collects every
 * reader record into a list, then streams executor records and builds one executor device per
 * record, with the readers bound to it as children. GetDevice returns only the top-level device
 * built from system info, with no children. The executor, I/O and reader queries each subscribe
 * under a linked cancellation source that fires after five seconds, and they yield only answers
 * whose status field reads "ok".
 */
#region

using System.Net;
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.transports;
using dralaria.driver.perco.module.services.transports.models.v2_5.config.executor;
using dralaria.driver.perco.module.services.transports.models.v2_5.config.io;
using dralaria.driver.perco.module.services.transports.models.v2_5.config.reader;
using dralaria.driver.perco.module.services.transports.models.v2_5.config.system;
using dralaria.driver.perco.module.services.transports.models.v3;
using dralaria.driver.perco.module.services.transports.models.v3.access;
using dralaria.driver.perco.module.services.transports.models.v3.config.interfaces;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Logging;
using CancellationTokenSource = System.Threading.CancellationTokenSource;
using IPAddress = System.Net.IPAddress;

#endregion

namespace dralaria.driver.perco.module.services.api.api_v2_5;

internal sealed class GrubberV2_5 : api_v3.BaseApi, IGrubberApi
{
    /// <summary>
    /// Taken from the transport once at construction and reported as the "address" setting by both
    /// configuration methods.
    /// </summary>
    private IPAddress _address;
    
    public GrubberV2_5(
        ILogger logger, 
        PercoTransport transport
    )
        : base(logger, transport)
    {
        _address = transport.Address; 
    }
    
    public async Task<ApiResult<ConfigOutput>> DownloadConfiguration(CancellationToken token = default)
    {
        Logger.LogDebug(DriverConsts.LogId, "Grubber API Perco v3: Download configuration");

        var getSys = new GetCommand
        {
            Get = "sysinfo",
        };
        
        // The "sysinfo" command name doubles as the message key. Body supplies the MAC,
        // application version and product name, and the product name is upper-cased into
        // "type_device".
        var sys = await PushMessage<Sysinfo>(getSys.Get, getSys, token);
        
        Logger.LogDebug(DriverConsts.LogId, "Perco v2_5 sys is got: Result {sys}", sys);
        
        var internalDevices = new List<DeviceOutput>();
        var readers = new List<Reader>();
        
        // Проходим по всему списку считывателей и заполняем список
        Logger.LogDebug(DriverConsts.LogId, "Getting readers");
        // Readers must be fully collected before executors are read, because fillExec matches each
        // executor against the whole reader list.
        await foreach (var reader in getReaders(token)) readers.Add(reader);
        
        Logger.LogDebug(DriverConsts.LogId, "Getting executors");
        await foreach (var exec in getExec(token))
        {
            // The foreach iteration variable is read-only and cannot be passed by ref, so it is
            // copied into a local first.
            var currentExec = exec;
            fillExec(ref internalDevices, ref currentExec, readers);
        }
        
        Logger.LogDebug(DriverConsts.LogId, "Getting IO");
        
        var result = new ConfigOutput(
            string.Empty,
            "DRALARIA_PERCO",
            new Dictionary<string, object?>
            {
                { "address", _address.ToString() },
                { "mac", sys.Body.MAC },
                { "version", sys.Body.VersionApp },
                { "type_device", sys.Body.Product.ToUpper() },
                { "is_server", false }
            },
            internalDevices
        );

        // Reported as success with an empty message and code 0.
        return new ApiResult<ConfigOutput>(true, "", 0, result);
    }

    public async Task<ApiResult<ConfigOutput>> GetDevice(CancellationToken token = default)
    {
        var getSys = new GetCommand
        {
            Get = "sysinfo",
        };
        
        var sys = await PushMessage<Sysinfo>(getSys.Get, getSys, token);

        // Unlike DownloadConfiguration, this output adds an empty "password" setting and carries
        // an empty child list.
        var result = new ConfigOutput(
            string.Empty,
            "DRALARIA_PERCO",
            new Dictionary<string, object?>
            {
                { "address", _address.ToString() },
                { "mac", sys.Body.MAC },
                { "password", "" },
                { "version", sys.Body.VersionApp },
                { "type_device", sys.Body.Product.ToUpper() },
                { "is_server", false }
            },
            Array.Empty<DeviceOutput>()
        );
        
        return new ApiResult<ConfigOutput>(true, "", 0, result);
    }

    private void fillExec(
        ref List<DeviceOutput> internalDevices,
        ref Exec exec,
        List<Reader> readers
    )
    {
        var execNumber = exec.Number;
        // Deferred query, so Count, FirstOrDefault and Select below each filter the reader list
        // again.
        var num = readers.Where(x => x.ExdevNumber == execNumber);
        
        Logger.LogDebug(DriverConsts.LogId, "Perco v2_5 exec readers found: {0}", num.Count());

        // Executor numbers are shifted by one into the device address, so executor 0 becomes
        // address 1.
        var execDevice = new DeviceOutput
        {
            Address = execNumber + 1, 
            DeviceType = "DRALARIA_PERCO_EXEC",
            Settings = new Dictionary<string, object?>
            {
                { "address", execNumber + 1 }
            }
        };

        // When no reader carries this executor's number, FirstOrDefault yields default(Reader) and
        // a single placeholder reader child is made. Otherwise each matching reader becomes a
        // child whose Address is its Number and whose "address" setting is Number + 1, e.g. reader
        // 3 gives Address 3 and setting 4, keeping its own type and direction.
        execDevice.Children = 
            num.FirstOrDefault().Equals(default(Reader)) 
                ? [
                    new DeviceOutput
                    {
                        // Placeholder values come from the executor number: executor 2 gives
                        // Address 6, an "address" setting of 7, type "rs485" and direction 0.
                        Address = execNumber + 4,
                        DeviceType = "DRALARIA_PERCO_READER",
                        Settings = new Dictionary<string, object?>
                        {
                            { "address", execNumber + 5 },
                            { "type", "rs485" },
                            { "direction", 0 }
                        }
                    }
                ]
                : num.Select(x => new DeviceOutput
                {
                    Address = x.Number, 
                    DeviceType = "DRALARIA_PERCO_READER",
                    Settings = new Dictionary<string, object?>
                    {
                        { "address", x.Number + 1 },
                        { "type", x.Type },
                        { "direction", x.ExdevDirection }
                    }
                }).ToList();
        
        internalDevices.Add(execDevice);
    }

    public Task<ApiResult<int>> GetUserCount(CancellationToken token = default)
    {
        // Not supported by this API; callers get an exception instead of a result.
        throw new NotSupportedException();
    }

    public Task<ApiResult<string>> GetUsername(string acct, CancellationToken token)
    {
        throw new NotImplementedException();
    }

    public IAsyncEnumerable<Finger> GetFingerPrints(string acct, CancellationToken token)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Sends an "exdev" request and streams executor answers. The linked source ends the stream
    /// when the caller cancels or when five seconds pass, whichever comes first. The
    /// do/while(false) body runs exactly once.
    /// </summary>
    async IAsyncEnumerable<Exec> getExec([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        var getExec = new ExecGet(
            new requestHeader(), "exdev"
        );
        
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        // The delay is in milliseconds and covers the whole subscription, not each answer.
        cts.CancelAfter(5000);
        
        do
        {
            await foreach (var (ok, exec) in Subscribe<ExecAnswerResult>(getExec.Get, getExec, cts.Token))
            {
                Logger.LogDebug(DriverConsts.LogId, "Perco v2_5 exec is got: Result {result}", exec);

                // Answers whose status is not "ok" are logged above and then dropped without being
                // yielded.
                if (ok.Exdev != "ok") continue;
                yield return exec!;
            }
        } while (false);
    }
    
    /// <summary>
    /// Same pattern as getExec, but it sends a "pad" request and checks the IO status field.
    /// </summary>
    async IAsyncEnumerable<IO> getIO([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        var getIO = new IOConfigGet(
            new requestHeader(), "pad"
        );
        
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        cts.CancelAfter(5000);
        
        do
        {
            await foreach (var (ok, io) in Subscribe<IOConfigAnswer>(getIO.Get, getIO, cts.Token))
            {
                Logger.LogDebug(DriverConsts.LogId, "Perco v2_5 io is got: Result {result}", io);

                if (ok.IO != "ok") continue;
                yield return io!;
            }
        } while (false);
    }

    /// <summary>
    /// Same pattern, but it subscribes under the constant key "reader" rather than the request's
    /// own name.
    /// </summary>
    async IAsyncEnumerable<Reader> getReaders([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        var getReader = new ReaderConfigGet(new requestHeader(), "reader");
        
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        cts.CancelAfter(5000);
        
        do
        {
            const string id = "reader";
            
            await foreach (var (ok,reader) in Subscribe<ReaderGetResult>(id, getReader, cts.Token))
            {
                Logger.LogDebug(DriverConsts.LogId, "Perco v2_5 reader is got: Result {result}", reader);
                
                if (ok.Reader != "ok") continue;
                yield return reader!;
            }
        } while (false);
        
        // Logged only after the subscription stream finishes without throwing.
        Logger.LogDebug(DriverConsts.LogId, "Perco v2_5 getting readers is finished");
    }

    /// <summary>
    /// Not supported; throws instead of reading the device clock offset.
    /// </summary>
    public Task<ApiResult<DateTimeOffset>> GetDeviceTimeZoneOffset(CancellationToken token)
    {
        throw new NotSupportedException();
    }

    public Task<ApiResult<string>> ScanFingerPrint(IReader reader, IDataBus<IIxrarenModel> bus, string acct, int fingerNum,
        uint timeout, bool capture, CancellationToken token)
    {
        // Fingerprint scanning is not supported here; every call throws whatever arguments are
        // passed.
        throw new NotSupportedException();
    }
}
