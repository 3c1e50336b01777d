/*
 * Runs an HTTP(S) server for devices that speak the iclock push protocol and turns their requests
 * into a stream of events that the caller consumes from Serve. Devices poll the endpoints, and
 * each handler replies through ContextReader depending on whether the serial is in the in-memory
 * device table and has a configuration. Outgoing commands are queued in a per-device channel that
 * the getrequest poll drains, and their results return through devicecmd and querydata into cache
 * entries keyed by serial and command id. In CVS mode a forwarding middleware runs first and the
 * Cvs handlers either relay the forwarded reply or fall back to the local handlers. Serve must run
 * first, since it sets the options that the Cvs handlers read.
 */
using dralaria.driver.zkteco.module.services.api;
using dralaria.driver.zkteco.module.services.server.formatters;
using dralaria.driver.zkteco.module.services.server.middleware;
using dralaria.driver.zkteco.module.services.server.models;
using dralaria.driver.zkteco.module.services.server.models.requests;
using dralaria.lib.ssl.certificate.manager.module;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Server.Kestrel.Https;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Prometheus;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Channels;

namespace dralaria.driver.zkteco.module.services.server
{
    /// <summary>
    /// Shared state is the device table, the unbounded event channel drained by Serve, and the
    /// external cache that links queued commands to their later results.
    /// </summary>
    internal class ServerService : IServerService
    {
        /// <summary>
        /// Cache key for serials that tried to register before being added; Registry and
        /// CvsRegistry write it, GetUnregistredDevices reads it.
        /// </summary>
        private string _cacheDevices => Path.Combine("dralaria.driver.zkteco", "push_requested", "device_cached");
        private readonly ILogger _logger;
        private readonly ICache _cache;
        private readonly ILoggerProvider _loggerProvider;
        /// <summary>
        /// Assigned only when Serve starts; MapCvsMode and every Cvs handler read it, so they
        /// depend on Serve having run.
        /// </summary>
        private ServerServiceOptions _options;
        /// <summary>
        /// Unbounded, so handlers writing events never wait for space; Serve is the reader that
        /// yields them to the caller.
        /// </summary>
        private Channel<object> _eventChannel = Channel.CreateUnbounded<object>();
        /// <summary>
        /// Keyed by device serial; AddDevice, RemoveDevice and Registry change it while request
        /// handlers read it concurrently.
        /// </summary>
        private IDictionary<string, ZkInternalDevice> _devices = new ConcurrentDictionary<string, ZkInternalDevice>();

        public ServerService(ILogger<ServerService> logger, ICache cache, ILoggerProvider loggerProvider)
        {
            _logger = logger;
            _cache = cache;
            _loggerProvider = loggerProvider;
        }

        /// <summary>
        /// Key under which a command result is stored by CommandComplete and awaited by
        /// pushCommand, PushCommand and PushQueryCommand; for serial "ABC" and id 42 it is
        /// Path.Combine("dralaria.driver.zkteco", "zk_push_cache", "ABC", "42").
        /// </summary>
        private string getCacheId(string sn, string id)
        {
            return Path.Combine("dralaria.driver.zkteco", "zk_push_cache", sn, id);
        }

        /// <summary>
        /// Key under which PushQueryCommand stores the predicate and message that the querydata
        /// handler needs to filter incoming rows.
        /// </summary>
        private string getQueryCacheId(string sn, string id)
        {
            return Path.Combine("dralaria.driver.zkteco", "zk_query_push_cache", sn, id);
        }

        /// <summary>
        /// Key under which the collected rows of a query are awaited by PushQueryCommand.
        /// </summary>
        private string getQueryResultCacheId(string sn, string id)
        {
            return Path.Combine("dralaria.driver.zkteco", "zk_query_result_push_cache", sn, id);
        }

        /// <summary>
        /// Key marking a command id as one handed out by the forwarded CVS reply instead of by the
        /// local queue.
        /// </summary>
        private string getCvsCacheId(string sn, string id)
        {
            return Path.Combine("dralaria.driver.zkteco", "zk_cvs_push_cache", sn, id);
        }

        /// <summary>
        /// Gives a CoreException for an unknown serial; callers that index _devices directly get
        /// KeyNotFoundException instead.
        /// </summary>
        private ZkInternalDevice getDevice(string serial)
        {
            if (!_devices.ContainsKey(serial))
                throw new CoreException("Device is not initialized");

            return _devices[serial];
        }

        /// <summary>
        /// Queues a message and then waits for the result stored under getCacheId(serial, id),
        /// which CommandComplete sets when the device reports it.
        /// </summary>
        private async ValueTask<T> pushCommand<T>(string serial, int id, IPushMessage message, CancellationToken token)
        {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            //Связь с устройством очень слабая, чтобы не вешать программу по таймауту, устанавливаем время ожидания очень большим
            cts.CancelAfter(TimeSpan.FromSeconds(20));

            // The 20-second limit on cts applies only to this write, which can wait while the
            // bounded command channel holds 150 messages.
            await _devices[serial].CommandChannel.Writer.WriteAsync(message, cts.Token);
            // The wait for the result uses only the caller's token, not the 20-second one.
            var response = await _cache.AwaitResult<T>(getCacheId(serial, id.ToString()), token);
            return response;
        }

        /// <summary>
        /// Get command for device by serial
        /// </summary>
        /// <returns>Command id</returns>
        public int GetCommandId(string serial)
        {
            // Throws CoreException for an unknown serial; the returned Id is the same one
            // QueryOptions passes to DoorOptionsModel.
            var device = getDevice(serial);
            return device.Id;
        }

        public ZKtecoConfiguration GetConfiguration(string serial)
        {
            // Indexes the table directly, so an unknown serial throws KeyNotFoundException.
            return _devices[serial].Configuration;
        }

        /// <inheritdoc cref="IServerService.GetDevices"/>
        public string[] GetDevices()
        {
            // Snapshot of the serials present when called; later additions or removals do not
            // change the returned array.
            return _devices.Keys.ToArray();
        }

        public bool GetConnectionState(string serial)
        {
            // Throws CoreException for an unknown serial.
            return getDevice(serial).IsConnected;
        }
        /// <inheritdoc cref="IServerService.Serve" />
        public async IAsyncEnumerable<object> Serve(ServerServiceOptions options, [EnumeratorCancellation] CancellationToken token)
        {
            // Only logs the configured ports; the server itself is built and started below.
            var startMessage = $"Server has started. HTTP port: {options.HttpPort}.";
            startMessage = options.EnbaleHttps ? string.Concat(startMessage, $"HTTPS port: {options.HttpsPort}.") : startMessage;
            _logger.LogInformation(Consts.LOG_ID, startMessage);
            // Stored before MapCvsMode runs, because that method passes _options to the forwarding
            // middleware.
            _options = options;

            var webApplicationBuilder = WebApplication.CreateBuilder();
            webApplicationBuilder.WebHost.UseKestrel((context, kestrelOpt) =>
            {
                // Plain HTTP is always served on every interface; HTTPS is added on its own port
                // only when enabled.
                kestrelOpt.ListenAnyIP(options.HttpPort);

                if (options.EnbaleHttps)
                {
                    // A certificate chain is generated at startup and only its leaf is used as the
                    // server certificate.
                    X509CertificateChain certChain = SslCertificateManager.CreateCertificateChain("ZKTeco.PUSH SDK");
                    kestrelOpt.ListenAnyIP(options.HttpsPort, opt =>
                    {
                        opt.UseHttps(httpsOpts =>
                        {
                            httpsOpts.ServerCertificate = certChain.Leaf;
                        });
                    });
                }
            });
            // Replacing the providers sends the web host's logs through the injected provider
            // only.
            webApplicationBuilder.Logging.ClearProviders();
            webApplicationBuilder.Logging.AddProvider(_loggerProvider);
            // Registered so that Push and CvsPush can receive IOptions<ServerServiceOptions> as a
            // handler parameter.
            webApplicationBuilder.Services.AddSingleton<IOptions<ServerServiceOptions>>(x => Microsoft.Extensions.Options.Options.Create(options));
            webApplicationBuilder.Services.AddHttpClient();
            // Declared with using inside the iterator, so the web application is disposed when
            // enumeration ends or the enumerator is disposed.
            using var eventApp = webApplicationBuilder.Build();

            // Only one route table is mapped: the Cvs handlers with the forwarder, or the direct
            // handlers.
            if (options.CVSMode)
            {
                _logger.LogInformation(Consts.LOG_ID, $"Server use forwarder for {options.CVSDestination} domain.");
                MapCvsMode(eventApp);
            }
            else
            {
                eventApp.MapGet("/iclock/ping", Ping);
                eventApp.MapGet("/iclock/rtdata", Time);
                eventApp.MapGet("/iclock/cdata", Data);
                eventApp.MapGet("/iclock/push", Push);
                eventApp.MapGet("/iclock/getrequest", Command);
                eventApp.MapPost("/iclock/cdata", Event);

                eventApp.MapPost("/iclock/registry", Registry);
                eventApp.MapPost("/iclock/push", Push);
                eventApp.MapPost("/iclock/devicecmd", CommandComplete);
                eventApp.MapPost("/iclock/querydata", Query);
            }

            //Статистика
            eventApp.MapMetrics();

            // Endpoints start taking requests here, so events can be queued before the caller
            // reads the first item.
            await eventApp.StartAsync(token);

            // Only one read is outstanding at a time; a new read starts only after the previous
            // one has completed, so no queued event is skipped.
            var waitTask = _eventChannel.Reader.ReadAsync(token).AsTask();
            // Every 15 seconds the loop reports each device's connection state.
            var delayTask = Task.Delay(TimeSpan.FromSeconds(15), token);

            while (!token.IsCancellationRequested)
            {
                // Both tasks may be complete after one wait, in which case this pass yields an
                // event and also the state reports.
                await Task.WhenAny(delayTask, waitTask);
                if (waitTask.IsCompletedSuccessfully)
                {
                    yield return await waitTask;
                    waitTask = _eventChannel.Reader.ReadAsync(token).AsTask();
                }

                if (delayTask.IsCompletedSuccessfully)
                {
                    delayTask = Task.Delay(TimeSpan.FromSeconds(15), token);
                    // Yields Connected or Disconnected for every device in the table each round,
                    // whether or not its state changed.
                    foreach (var item in _devices)
                    {
                        if (item.Value.IsConnected)
                            yield return new Connected(item.Key);
                        else
                            yield return new Disconnected(item.Key);
                    }
                }
            }

            // Reached after the token is cancelled and reads from the channel with that same
            // token.
            await foreach (var message in _eventChannel.Reader.ReadAllAsync(token))
                yield return message;
        }

        /// <summary>
        /// Outer task completes once the message is in the device queue, which can wait while the
        /// queue is full; the inner task completes when the device reports the result for
        /// message.Id.
        /// </summary>
        public async ValueTask<Task<ResultCommand>> PushCommand(string serial, IPushIndexedMessage message, CancellationToken token)
        {
            var device = _devices[serial];
            var awaitedId = message.Id.ToString();

            // An unknown serial has already thrown KeyNotFoundException on the lookup above,
            // before anything is queued.
            await device.CommandChannel.Writer.WriteAsync(message, token);

            var cmndID = getCacheId(serial, awaitedId);
            return Task.Run(async () =>
            {
                var resultCmnd = await _cache.AwaitResult<ResultCommand>(cmndID, token);

                // A negative result code also raises a ProtocolError event, but the result is
                // still returned to the caller.
                if (resultCmnd.ResultCode < 0)
                {
                    var error = new ProtocolError(serial, (CommandErrors)resultCmnd.ResultCode, resultCmnd.Command);
                    await _eventChannel.Writer.WriteAsync(error, token);
                }
                return resultCmnd;

            }, token);
        }

        /// <summary>
        /// Like PushCommand, but also stores what the querydata handler needs to filter rows, and
        /// then waits for the collected rows.
        /// </summary>
        public async ValueTask<Task<(T[] queryResults, ResultCommand resultCmnd)>> PushQueryCommand<T>(string serial, IPushQueryIndexedMessage message, Predicate<T> predicate, CancellationToken token)
        {
            var command = message.GetCommand();
            var device = _devices[serial];
            var awaitedId = message.Id.ToString();

            await device.CommandChannel.Writer.WriteAsync(message, token);

            var cmndID = getCacheId(serial, awaitedId);
            var queryResId = getQueryResultCacheId(serial, awaitedId);
            var query_cmndID = getQueryCacheId(serial, awaitedId);

            // Stored after the message is queued, keyed by message.Id, where the querydata handler
            // looks it up through cacheId.
            _cache.Set(query_cmndID, (predicate, message));

            return Task.Run(async () =>
            {
                var resultCmnd = await _cache.AwaitResult<ResultCommand>(cmndID, token);

                // On a negative result code the rows are not awaited: a ProtocolError event is
                // raised and an empty array is returned.
                if (resultCmnd.ResultCode < 0)
                {
                    var error = new ProtocolError(serial, (CommandErrors)resultCmnd.ResultCode, resultCmnd.Command);
                    await _eventChannel.Writer.WriteAsync(error, token);
                    return (Array.Empty<T>(), resultCmnd);
                }

                // Rows stored under the query result key; a null value becomes an empty array.
                var queryResults = await _cache.AwaitResult<T[]>(queryResId, token);
                return (queryResults ?? Array.Empty<T>(), resultCmnd);
            }, token);
        }

        /// <summary>
        /// Combines serials that asked to register with the devices already added; for a serial in
        /// both, the configuration from the device table wins.
        /// </summary>
        public Dictionary<string, ZKtecoConfiguration> GetUnregistredDevices()
        {
            var res = _cache.Peek<Dictionary<string, ZKtecoConfiguration>>(_cacheDevices) ?? new Dictionary<string, ZKtecoConfiguration>();
            foreach (var item in _devices)
            {
                res[item.Key] = item.Value.Configuration;
            }
            return res;
        }

        public void AddDevice(string serial)
        {
            // A 32-character uppercase hex code: a new GUID with dashes removed.
            var code = Guid.NewGuid().ToString().Replace("-", string.Empty).ToUpper();

            // Bounded at 150 messages, and writers wait when it is full, so PushCommand and
            // pushCommand slow down instead of dropping commands.
            var channel = Channel.CreateBounded<IPushMessage>(new BoundedChannelOptions(150)
            {
                AllowSynchronousContinuations = false,
                FullMode = BoundedChannelFullMode.Wait,
                SingleReader = false,
                SingleWriter = false
            });

            // Created with an empty configuration, so Data and Command treat the device as not
            // registered until Registry stores its configuration; the second value comes from
            // string.GetHashCode, which differs from process to process.
            var device = new ZkInternalDevice(code, code.GetHashCode().ToString(), new ZKtecoConfiguration(new Dictionary<string, string>()), channel);


            // Adding an existing serial replaces its entry and its command channel, together with
            // any commands still queued in it.
            _devices[serial] = device;
        }

        public void RemoveDevice(string serial)
        {
            _devices.Remove(serial);
        }

        /// <remarks>Message body
        /// """OPERATION STARTS
        ///ACCHECKDEV
        ///ALARMRECORD
        ///ERRORLOG
        ///ACCCARD
        ///BIOPHOTO
        ///FACE(FACE PIC should be sent from the device)
        ///USER(USER AND FINGERPRINTS AND USERPIC SHOULD BE SENT FROM THE DEVICE)
        ///USERPIC(USER PIC should be sent from the device)
        ///OPLOG
        ///FINGERTMP(FINGERPRINTS AND USER SHOULD BE SENT FROM THE DEVICE)
        ///OPERATION ENDS"""
        /// </remarks>
        public async ValueTask Data([FromQuery] string sn, [FromQuery] string pushver, [FromQuery] string options, HttpContext c, CancellationToken token)
        {
            // A device counts as registered only when it is in the table and its configuration is
            // non-empty; otherwise the initialize-interaction reply is sent.
            if (_devices.ContainsKey(sn) && _devices[sn].Configuration.Configuration.Any())
            {
                var message = new RegisteredModel(pushver, _devices[sn].Session, _devices[sn].RegistryCode);

                await c.Response.WriteAsync(message.GetCommand(), token);
                return;
            }

            await c.Response.WriteAsync(new InitializeInteractionModel(pushver).GetCommand(), token);
        }


        public async ValueTask Time([FromQuery] string sn, [FromQuery] string type, HttpContext c, CancellationToken token)
        {
            _logger.LogTrace(Consts.LOG_ID, "Time request");
            IPushMessage message;
            // Unknown serials receive the not-registered reply instead of the server time.
            if (!_devices.ContainsKey(sn))
            {
                message = new NotRegisteredModel();
            }
            else
            {
                // Time is always sent in UTC.
                message = new TimeModel(DateTime.UtcNow);
            }
            await ContextReader.ApplyResponse(c, message, token);
        }

        public async ValueTask<models.Options> QueryOptions(string serial, int lockId, CancellationToken token)
        {
            // Yields first, so the caller regains control before the lookup and the queueing run.
            await Task.Yield();
            _logger.LogTrace(Consts.LOG_ID, "Get reader options {lockId}", lockId);

            // Throws CoreException for an unknown serial before anything is queued.
            var device = getDevice(serial);
            var message = new DoorOptionsModel(device.Id, lockId);

            var options = await pushCommand<models.Options>(serial, message.Id, message, token);
            // A null result is turned into a TimeoutException.
            return options ?? throw new TimeoutException();
        }

        /// <returns>OK</returns>
        public async ValueTask Ping(string sn, HttpContext c, CancellationToken token)
        {
            // Any ping counts as a Connected event, even from a serial not in the table.
            await _eventChannel.Writer.WriteAsync(new Connected(sn), token);
            await ContextReader.ApplyResponse(c, new OkModel(), token);
        }

        /// <summary>
        /// Event data from device such as punches or access, and devices status
        /// </summary>
        /// <returns>OK</returns>
        public async ValueTask Event([FromQuery] string sn, HttpContext c, CancellationToken token)
        {
            // For unknown serials the body is not read, but the device still receives OK.
            if (_devices.ContainsKey(sn))
            {
                var cfg = GetConfiguration(sn);

                c.Request.Query.TryGetValue("table", out var table);
                c.Request.Query.TryGetValue("tablename", out var tablename);

                // The reader is chosen by the lowercased table and tablename query values; for
                // example table=rtlog with any tablename goes to ReadEvents, using the device's
                // IsFormatsSupported flag.
                var message = (table.ToString().ToLower(), tablename.ToString().ToLower()) switch
                {
                    //json
                    ("tabledata", "attphoto") => false,
                    ("rtlog", _) => await ContextReader.ReadEvents(c, cfg.IsFormatsSupported, token),
                    ("tabledata", "errorlog") => await ContextReader.ReadErrorData(c, token),
                    ("rtstate", _) => await ContextReader.ReadStates(c, token),
                    ("tabledata", "biodata") => await ContextReader.ReadBioData(c, token),

                    //legacy
                    ("options", _) => false,
                    _ => (object)false
                };

                // Arrays of events or states are split, so the channel gets one item per record;
                // any other non-null value is queued as it is, and null only logs a warning.
                switch (message)
                {
                    case EventRequest[] events:
                        foreach (var item in events)
                            await _eventChannel.Writer.WriteAsync(item, token);
                        break;
                    case StateRequest[] states:
                        foreach (var item in states)
                            await _eventChannel.Writer.WriteAsync(item, token);
                        break;
                    case not null:
                        await _eventChannel.Writer.WriteAsync(message, token);
                        break;
                    default:
                        _logger.LogWarning("[{sn}] {Query} parse failed", sn, c.Request.Query);
                        break;
                }
            }

            await ContextReader.ApplyResponse(c, new OkModel(), token);
        }

        /// <returns>RegFun=SATISFY</returns>
        public async ValueTask Registry([FromQuery] string sn, HttpContext c, CancellationToken token)
        {
            _logger.LogDebug(Consts.LOG_ID, "Request registry {0}", c.Request.QueryString);

            // The body is read before the serial is checked, so it is used both for the update
            // request and for a known device's configuration.
            var configuration = await ContextReader.ReadConfiguration(c, token);

            if (!_devices.ContainsKey(sn))
            {
                //create unexists device
                var requestedDevices = _cache.Get<IDictionary<string, ZKtecoConfiguration>>(_cacheDevices);

                if (requestedDevices is null)
                    requestedDevices = new Dictionary<string, ZKtecoConfiguration>();

                // The update request is raised only on the first registration of a serial; repeats
                // find it in the cached dictionary and only get the not-registered reply.
                if (!requestedDevices.ContainsKey(sn))
                {
                    await _eventChannel.Writer.WriteAsync(new DeviceUpdateRequest
                    {
                        SerialNumber = sn,
                        Address = c.Connection.RemoteIpAddress?.MapToIPv4().ToString() ?? "",
                        DeviceName = configuration["DeviceName"] ?? "Unknown"
                    }, token);

                    requestedDevices.Add(sn, configuration);
                    _cache.Set(_cacheDevices, requestedDevices);
                }

                var notRegisteredMessage = new NotRegisteredModel();
                await c.Response.WriteAsync(notRegisteredMessage.GetCommand(), token);
                return;
            }
            // Replaces the record with a copy holding the new configuration and keeps its session,
            // codes and command channel, which is what lets Data and Command treat the device as
            // registered.
            _devices[sn] = _devices[sn] with { Configuration = configuration };
            var registryMessage = new RegistryModel(_devices[sn].RegistryCode);
            await c.Response.WriteAsync(registryMessage.GetCommand(), token);
        }

        /// <remarks>Answer with random code</remarks>
        public async ValueTask Push([FromQuery] string sn, HttpContext c, IOptions<ServerServiceOptions> options, CancellationToken token)
        {
            _logger.LogDebug(Consts.LOG_ID, "Request push message {0}", c.Request.QueryString);

            // Unregistered serials get the not-registered reply and no server configuration.
            if (!_devices.ContainsKey(sn))
            {
                var notRegisteredMessage = new NotRegisteredModel();
                await c.Response.WriteAsync(notRegisteredMessage.GetCommand(), token);
                return;
            }

            var dev = _devices[sn];

            //Время таймаута в секундах, должно соответствовать настройкам сервера
            var timeout = int.CreateSaturating(options.Value.Timeout);
            // The session and PushVersion come from the stored device; a missing PushVersion entry
            // becomes an empty string.
            var message = new ServerConfigModel(dev.Session, dev.Configuration["PushVersion"] ?? "", "1.0.0", "DralaRia", 15, 1, "00:00;14:00", 1, "User\tTransaction", 1, timeout, "1", "1", "1:1:1:1:1:1:1:1:1:1", "1:1:1:1:1:1:1:1:1:1", 2, "aff17c34a65b470ced25f0719dd5cbac");

            await ContextReader.ApplyResponse(c, message, token);
        }

        /// <remarks>bugfix for undocumented INFO requests in CVS mode</remarks>
        public async ValueTask Query([FromQuery] string sn, [FromQuery] string cmdid, [FromQuery] string tablename, [FromQuery] int count, [FromQuery] int packidx, [FromQuery] int packcnt, HttpContext c, CancellationToken token)
        {
            _logger.LogDebug(Consts.LOG_ID, "Request query {query}", c.Request.QueryString);

            if (!_devices.ContainsKey(sn))
            {
                //RES=REQUESTERROR&CMDID=2966138507473243&Info=Machine_not_exist
                await ContextReader.ApplyResponse(c, new NotRegisteredModel(), token);
                return;
            }

            // Both keys use the cmdid from the query string, which matches the message.Id used by
            // PushQueryCommand.
            var cacheId = getQueryCacheId(sn, cmdid);
            var queryResId = getQueryResultCacheId(sn, cmdid);
            try
            {
                // packidx == packcnt tells HandleQuery whether this is the last packet of the
                // query; a non-null result is written as the reply.
                var message = await ContextReader.HandleQuery(c, tablename, count, cacheId, queryResId, packidx == packcnt, _cache, _logger, token);

                if (message is not null)
                {
                    await c.Response.WriteAsync(message.GetCommand(), token);
                    return;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(Consts.LOG_ID, ex.Message);
                await ContextReader.ApplyResponse(c, new OkModel(), token);
                return;
            }

            await ContextReader.ApplyResponse(c, new OkModel(), token);
        }

        /// <returns>OK</returns>
        public async ValueTask CommandComplete([FromQuery] string sn, HttpContext c, CancellationToken token)
        {
            _logger.LogDebug(Consts.LOG_ID, "Request complete command {query}", c.Request.QueryString);

            if (!_devices.ContainsKey(sn))
            {
                await ContextReader.ApplyResponse(c, new NotRegisteredModel(), token);
                return;
            }
            // Each reported result is stored under its command id, which releases the matching
            // wait in PushCommand, PushQueryCommand or pushCommand.
            var resultCmnds = await ContextReader.ReadCommandResults(c, token);

            foreach (var item in resultCmnds)
            {
                // Negative codes are only logged here; PushCommand and PushQueryCommand raise the
                // ProtocolError event for them.
                if (item.ResultCode < 0)
                    _logger.LogWarning(Consts.LOG_ID, "Result code: {code} Serial: {serial} command id: {command_id} command: {command}", item.ResultCode, sn, item.Id, item.Command);

                _cache.Set(getCacheId(sn, item.Id), item);
            }

            await ContextReader.ApplyResponse(c, new OkModel(), token);
        }

        /// <returns>OK</returns>
        public async ValueTask Command([FromQuery] string sn, HttpContext c, CancellationToken token)
        {
            _logger.LogDebug(Consts.LOG_ID, "Request command {query}", c.Request.QueryString);
            //Любое подключение устройтства, означает что сервер может обмениваться данными
            if (_devices.TryGetValue(sn, out ZkInternalDevice? deviceValue) && !deviceValue.Configuration.Configuration.Any())
            {
                await ContextReader.ApplyResponse(c, new NotRegisteredModel(), token);
                return;
            }

            if (!_devices.ContainsKey(sn))
            {
                await ContextReader.ApplyResponse(c, new NotRegisteredModel(), token);
                return;
            }
            // Update is called on every poll from a configured device, before any commands are
            // written.
            _devices[sn].Update();
            // Raises ControllerRequest on each poll; this write does not pass the request token.
            await _eventChannel.Writer.WriteAsync(new ControllerRequest(sn));


            // Writes queued commands from the device's channel into the response; when nothing is
            // written, the device receives OK.
            if (!await ContextReader.WriteCommands(c, _devices[sn].CommandChannel, token))
            {
                await ContextReader.ApplyResponse(c, new OkModel(), token);
            }
        }

        /// <summary>
        /// Must run after _options is set and before the routes are used, because the middleware
        /// receives the options object itself.
        /// </summary>
        private void MapCvsMode(WebApplication eventApp)
        {
            // Added before the endpoints, so it runs ahead of every mapped Cvs handler.
            eventApp.UseMiddleware<ForwarderMiddleware>(_options);

            eventApp.MapGet("/iclock/ping", CvsPing);
            eventApp.MapGet("/iclock/rtdata", CvsTime);
            eventApp.MapGet("/iclock/cdata", CvsData);

            eventApp.MapGet("/iclock/getrequest", CvsCommand);
            eventApp.MapGet("/iclock/push", CvsPush);
            eventApp.MapPost("/iclock/push", CvsPush);
            eventApp.MapPost("/iclock/cdata", CvsEvent);
            eventApp.MapPost("/iclock/registry", CvsRegistry);
            eventApp.MapPost("/iclock/devicecmd", CvsCommandComplete);
            eventApp.MapPost("/iclock/querydata", CvsQuery);
        }
        /// <remarks>Message body
        /// """OPERATION STARTS
        ///ACCHECKDEV
        ///ALARMRECORD
        ///ERRORLOG
        ///ACCCARD
        ///BIOPHOTO
        ///FACE(FACE PIC should be sent from the device)
        ///USER(USER AND FINGERPRINTS AND USERPIC SHOULD BE SENT FROM THE DEVICE)
        ///USERPIC(USER PIC should be sent from the device)
        ///OPLOG
        ///FINGERTMP(FINGERPRINTS AND USER SHOULD BE SENT FROM THE DEVICE)
        ///OPERATION ENDS"""
        /// </remarks>
        public async ValueTask CvsData([FromQuery] string sn, [FromQuery] string pushver, [FromQuery] string options, HttpContext c, CancellationToken token)
        {
            // Each Cvs handler with this check refuses the request when CVS mode is off, even
            // though MapCvsMode maps them only in CVS mode.
            if (!_options.CVSMode)
            {
                _logger.LogError(Consts.LOG_ID, "ZK CVS mode disabled. CvsData can't be invoke.");
                await ContextReader.ApplyResponse(c, new NotRegisteredModel(), token);
                return;
            }

            // Reads the forwarded reply from the request context; no reply gives the
            // not-registered answer.
            var message = CvsContextReader.ParseInteractionResponse(c, _logger);

            if (message is null)
            {
                await ContextReader.ApplyResponse(c, new NotRegisteredModel(), token);
                return;
            }

            // For a device that is in the table and configured, the reply keeps the session and
            // registry code from the forwarded answer but uses the device's own pushver.
            if (message is RegisteredModel model && _devices.ContainsKey(sn) && _devices[sn].Configuration.Configuration.Any())
            {
                var registryRes = new RegisteredModel(pushver, model.SessionId, model.RegistryCode);

                await ContextReader.ApplyResponse(c, registryRes, token);
                return;
            }

            await ContextReader.ApplyResponse(c, message, token);
        }

        /// <returns>RegFun=SATISFY</returns>
        public async ValueTask CvsRegistry([FromQuery] string sn, HttpContext c, CancellationToken token)
        {
            _logger.LogDebug(Consts.LOG_ID, "Request CvsRegistry {0}", c.Request.QueryString);
            if (!_options.CVSMode)
            {
                _logger.LogError(Consts.LOG_ID, "ZK CVS mode disabled. CvsRegistry can't be invoke.");
                await ContextReader.ApplyResponse(c, new NotRegisteredModel(), token);
                return;
            }

            // The configuration is read before the forwarded reply is checked, because both the
            // update request and the device record use it.
            var configuration = await ContextReader.ReadConfiguration(c, token);

            var resCvs = CvsContextReader.GetCvsRegistryResponse(c, _logger);

            // Only a forwarded RegistryModel for an unknown serial records the serial and raises
            // the update request, as Registry does, before relaying the forwarded answer.
            if (resCvs is RegistryModel registry)
            {
                if (!_devices.ContainsKey(sn))
                {
                    //create unexists device
                    var requestedDevices = _cache.Get<IDictionary<string, ZKtecoConfiguration>>(_cacheDevices);

                    if (requestedDevices is null)
                        requestedDevices = new Dictionary<string, ZKtecoConfiguration>();

                    if (!requestedDevices.ContainsKey(sn))
                    {
                        await _eventChannel.Writer.WriteAsync(new DeviceUpdateRequest
                        {
                            SerialNumber = sn,
                            Address = c.Connection.RemoteIpAddress?.MapToIPv4().ToString() ?? "",
                            DeviceName = configuration["DeviceName"] ?? "Unknown"
                        }, token);

                        requestedDevices.Add(sn, configuration);
                        _cache.Set(_cacheDevices, requestedDevices);
                    }


                    await ContextReader.ApplyResponse(c, registry, token);
                    return;
                }
            }



            // Known devices get the new configuration whatever the forwarded reply was.
            if (_devices.ContainsKey(sn))
            {
                _devices[sn] = _devices[sn] with { Configuration = configuration };
            }


            // Any other forwarded reply is relayed as it is; without one, the device is told it is
            // not registered.
            if (resCvs is not null)
            {
                await ContextReader.ApplyResponse(c, resCvs, token);
                return;
            }

            await ContextReader.ApplyResponse(c, new NotRegisteredModel(), token);
        }

        /// <remarks>Answer with random code</remarks>
        public async ValueTask CvsPush([FromQuery] string sn, HttpContext c, IOptions<ServerServiceOptions> options, CancellationToken token)
        {
            _logger.LogDebug(Consts.LOG_ID, "Request push message {0}", c.Request.QueryString);

            if (!_options.CVSMode)
            {
                _logger.LogError(Consts.LOG_ID, "ZK CVS mode disabled. CvsPush can't be invoke.");
                await ContextReader.ApplyResponse(c, new NotRegisteredModel(), token);
                return;
            }
            // The forwarded body is written as raw text without going through ContextReader.
            if (CvsContextReader.TryGetCvsResponse(c, out var pushRes))
            {
                await c.Response.WriteAsync(pushRes.Content, token);
                return;
            }

            // With no forwarded reply only an error is logged, and the response is left without a
            // body.
            _logger.LogError("Something wrong wtih domain [" + _options.CVSDestination + "] connection. Answer can't be empty.");
        }

        /// <remarks>bugfix for undocumented INFO requests in CVS mode</remarks>
        /// <returns>OK</returns>
        public async ValueTask CvsCommand([FromQuery] string sn, HttpContext c, CancellationToken token)
        {
            _logger.LogDebug(Consts.LOG_ID, "Request command {query}", c.Request.QueryString);

            if (!_options.CVSMode)
            {
                _logger.LogError(Consts.LOG_ID, "ZK CVS mode disabled. CvsCommand can't be invoke.");
                await ContextReader.ApplyResponse(c, new NotRegisteredModel(), token);
                return;
            }
            // cmnds holds the parsed forwarded commands and legacyMsg the reply to send when they
            // are used.
            var (cmnds, legacyMsg) = CvsContextReader.GetCvsCommands(c, _logger);
            // Forwarded commands are used only when there is at least one and the first is not
            // OkModel; otherwise the local queue is served.
            if (cmnds is not null && cmnds.Length > 0 && cmnds[0] is not OkModel)
            {
                //optimize for one request
                foreach (var command in cmnds.OfType<IndexedLegacyResponseModel>())
                    _cache.Set(getCvsCacheId(sn, command.Id.ToString()), command);

                await ContextReader.ApplyResponse(c, legacyMsg, token);

                if (_devices.ContainsKey(sn))
                    _devices[sn].Update();

                return;
            }

            // An unknown serial with no forwarded commands gets no reply body here.
            if (_devices.ContainsKey(sn))
            {
                _devices[sn].Update();

                await _eventChannel.Writer.WriteAsync(new ControllerRequest(sn));

                if (!await ContextReader.WriteCommands(c, _devices[sn].CommandChannel!, token))
                {
                    await ContextReader.ApplyResponse(c, new OkModel(), token);
                }
            }
        }


        /// <returns>OK</returns>
        public async ValueTask CvsQuery([FromQuery] string sn, [FromQuery] string cmdid, [FromQuery] string tablename, [FromQuery] int count, [FromQuery] int packidx, [FromQuery] int packcnt, HttpContext c, CancellationToken token)
        {
            _logger.LogDebug(Consts.LOG_ID, "Request query {query}", c.Request.QueryString);
            // No CVS-mode check here; without a usable forwarded reply, the request is handled by
            // the local Query handler.
            var (message, legacyMsg) = CvsContextReader.GetQueryResponse(c, _logger);

            if (message is null)
            {
                await Query(sn, cmdid, tablename, count, packidx, packcnt, c, token);
                return;
            }

            if (message is not null && message is NotRegisteredModel)
            {
                await Query(sn, cmdid, tablename, count, packidx, packcnt, c, token);
                return;
            }

            //optimization for one request
            var canAnswerLegacy = _cache.Get<IPushMessage>(getCvsCacheId(sn, cmdid)) is not null && message is QueryDataModel or OkModel;
            if (canAnswerLegacy)
                await ContextReader.ApplyResponse(c, legacyMsg, token);
            else
                await Query(sn, cmdid, tablename, count, packidx, packcnt, c, token);
        }

        /// <returns>OK</returns>
        public async ValueTask CvsCommandComplete([FromQuery] string sn, HttpContext c, CancellationToken token)
        {
            _logger.LogDebug(Consts.LOG_ID, "Request complete command {query}", c.Request.QueryString);
            // No forwarded reply means the result is handled by the local CommandComplete.
            var message = CvsContextReader.ReadCvsCmdCompleteResponse(c, _logger);

            if (message is null)
            {
                await CommandComplete(sn, c, token);
                return;
            }

            // A forwarded not-registered answer is relayed without reading the results.
            if (message is NotRegisteredModel)
            {
                await ContextReader.ApplyResponse(c, message, token);
                return;
            }

            if (message is OkModel)
            {
                // After a forwarded OK, the results are still read so that local waits can
                // complete.
                var resultCmnds = await ContextReader.ReadCommandResults(c, token);

                foreach (var item in resultCmnds)
                {
                    if (item.ResultCode < 0)
                        _logger.LogWarning(Consts.LOG_ID, "Result code: {code} Serial: {serial} command id: {command_id} command: {command}", item.ResultCode, sn, item.Id, item.Command);

                    // Results for ids marked by CvsCommand are not stored under the local result
                    // key; only unmarked ids release local waiters.
                    if (_cache.Get<IPushMessage>(getCvsCacheId(sn, item.Id)) is not null)
                        _cache.Peek<IPushMessage>(getCvsCacheId(sn, item.Id));
                    else
                        _cache.Set(getCacheId(sn, item.Id), item);
                }
            }

            // An unregistered serial is only logged; the forwarded answer is still sent.
            if(!_devices.ContainsKey(sn))
            {
                _logger.LogWarning(Consts.LOG_ID, $"A device {sn} isn't registered.");
            }

            await ContextReader.ApplyResponse(c, message, token);
        }

        public async ValueTask CvsEvent([FromQuery] string sn, HttpContext c, CancellationToken token)
        {
            if (!_options.CVSMode)
            {
                _logger.LogError(Consts.LOG_ID, "ZK CVS mode disabled. CvsEvent can't be invoke.");
                await ContextReader.ApplyResponse(c, new NotRegisteredModel(), token);
                return;
            }

            // A forwarded "ok" (any case) means the event is also handled locally by Event, which
            // writes its own OK; any other forwarded body is relayed as it is.
            if (CvsContextReader.TryGetCvsResponse(c, out var cvsResponse))
            {
                if (cvsResponse.Content.Equals("ok", StringComparison.OrdinalIgnoreCase))
                {
                    await Event(sn, c, token);
                }
                else
                {
                    await ContextReader.ApplyResponse(c, new LegacyResponseModel(cvsResponse.Content), token);
                }
            }
            else
            {
                // No forwarded reply: the device gets OK and the event is not handled locally.
                await ContextReader.ApplyResponse(c, new OkModel(), token);
            }
        }

        /// <returns>OK</returns>
        public async ValueTask CvsPing(string sn, HttpContext c, CancellationToken token)
        {
            if (!_options.CVSMode)
            {
                _logger.LogError(Consts.LOG_ID, "ZK CVS mode disabled. CvsPing can't be invoke.");
                await ContextReader.ApplyResponse(c, new NotRegisteredModel(), token);
                return;
            }

            // Same relay rule as CvsEvent: a forwarded "ok" also runs the local Ping, which raises
            // a Connected event.
            if (CvsContextReader.TryGetCvsResponse(c, out var cvsResponse))
            {
                if (cvsResponse.Content.Equals("ok", StringComparison.OrdinalIgnoreCase))
                {
                    await Ping(sn, c, token);
                }
                else
                {
                    await ContextReader.ApplyResponse(c, new LegacyResponseModel(cvsResponse.Content), token);
                }
            }
            else
            {
                await ContextReader.ApplyResponse(c, new OkModel(), token);
            }
        }

        /// <summary>
        /// No CVS-mode check; a forwarded reply takes precedence, otherwise this answers exactly as
        /// Time does.
        /// </summary>
        public async ValueTask CvsTime([FromQuery] string sn, [FromQuery] string type, HttpContext c, CancellationToken token)
        {
            _logger.LogTrace(Consts.LOG_ID, "CVS Time request.");

            if (CvsContextReader.TryGetCvsResponse(c, out var timeRequest))
            {
                await ContextReader.ApplyResponse(c, new LegacyResponseModel(timeRequest.Content), token);
                return;
            }

            IPushMessage message;
            if (!_devices.ContainsKey(sn))
            {
                message = new NotRegisteredModel();
            }
            else
            {
                message = new TimeModel(DateTime.UtcNow);
            }
            await ContextReader.ApplyResponse(c, message, token);
        }
    }
}
