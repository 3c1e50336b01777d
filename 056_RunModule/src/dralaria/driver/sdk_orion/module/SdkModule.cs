/*
 * Adapts a Bolid Orion core to the driver framework through three paths. Send answers two check
 * messages with fixed actions and passes every other id to the base class. LoadConfig asks the
 * core for its hardware configuration and device list. When both the tree and the parsed ports are
 * empty, it creates default port nodes; otherwise it streams configuration messages into the tree.
 * PostInitialize migrates the database, then reconnects a Transport in a loop and routes
 * connection messages and packets to the root's handlers, while applySettings resets and restarts
 * a root or port whose settings changed.
 */
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using dralaria.driver.adapter.abstractions;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.adapter.poco;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.models;
using dralaria.driver.sdk_orion.module.service;
using dralaria.driver.sdk_orion.sdk_orion_run;
using dralaria.lib.driver;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using DRAREREX.Misc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using RunModule;
using SharpUtils;
using CoreMessageHelper = SharpUtils.CoreMessageHelper;

namespace dralaria.driver.sdk_orion.module;

/// <summary>
///     Дрйвер Bolid SKD Orion (SDK)
/// </summary>
#pragma warning disable CS8618, CS9107

public class SdkModule : DeviceAdapter
{
    /// <summary>
    /// Handed to each Transport.Work call in PostInitialize.
    /// </summary>
    private readonly ILoggerProvider _loggerProvider;

    /// <summary>
    /// Used in PostInitialize to open a short-lived context that applies pending migrations before
    /// the event loop starts.
    /// </summary>
    private readonly IDbContextFactory<OrionContext> _contextFactory;
    /// <summary>
    /// Used by settingUpDevice to find or create the database device record keyed by the core's IP
    /// address.
    /// </summary>
    private readonly IOrionRepository                _repository;

    /// <summary>
    ///     Конструктор класса SdkModule
    /// </summary>
    /// <param name="services">Сервисы драйвера</param>
    /// <param name="contextFactory">Фабрика подключений к БД</param>
    /// <param name="repository">Репозиторий</param>
    /// <param name="loggerProvider">Провайдер логов</param>
    public SdkModule(IAdapterServices<SdkModule> services,
                     IDbContextFactory<OrionContext>    contextFactory,
                     IOrionRepository                   repository,
                     ILoggerProvider                    loggerProvider)
        : base(services)
    {
        _loggerProvider = loggerProvider;
        _repository     = repository;
        _contextFactory = contextFactory;
        // Makes the legacy code page encodings, which .NET Core does not include by default,
        // available through Encoding.GetEncoding for the whole process.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    /// <inheritdoc />
    public override string Brand => "Bolid";

    /// <inheritdoc />
    public override string Model => "SDK Orion";

    /// <inheritdoc />
    public override string ServiceOwner => "SDK_ORION";

    /// <inheritdoc />
    public override string AsmName => "dralaria.driver.sdk_orion";

    private readonly SemaphoreSlim _semaphore = new(1, 1);

    /// <inheritdoc />
    protected override async Task Send(Msg model)
    {
        Logger.LogTrace(Notices.Driver.LogId, "Event is catched: {model}", model);

        // Two check ids are answered with synthetic actions addressed to the message's source
        // object: CHECK_INITS yields INITS_PASSED and CHECK_TREE yields TREE_SYNC_OK, while any
        // other id maps to null.
        IxrarenAction? action = model.Id switch
                             {
                                 "CHECK_INITS" => new IxrarenAction(model.SourceObject.Item1,
                                      "INITS_PASSED",
                                      null),
                                 "CHECK_TREE" => new IxrarenAction(model.SourceObject.Item1,
                                        "TREE_SYNC_OK",
                                        null),
                                 _ => null
                             };
        // Unrecognised ids go to the base implementation and return, so PerformAction here only
        // ever sees the two synthesized actions.
        if (action == null)
        {
            await base.Send(model);
            return;
        }

        Logger.LogTrace(Notices.Driver.LogId, "Loop: {0}", action.Id);
        await PerformAction(action);
    }

    /// <inheritdoc />
    public override async Task<(ISettings, IEnumerable<IUnit>)> LoadConfig(string uid,
                                                                                              CancellationToken token)
    {
        // The lookup relies on the container's Equals accepting a uid string; a miss leaves root
        // null and ends in the exception at the bottom.
        var container = Devices.Values.FirstOrDefault(x => x.Equals(uid));
        var root      = container?.Root;

        if (root is OrionRoot server)
        {
            Logger.LogDebug(Notices.Driver.LogId, "Start: LoadConfig {0} {1} at {2}",
                            Brand,    Model, server.Settings.Get("core_ip"));
            // Starts empty so that a failed request leaves no parsed ports, which together with an
            // empty tree triggers default port creation.
            var cfgPorts = new List<DeviceListParser.Port>();

            try
            {
                // Two sequential core requests are made, and a null answer is turned into an
                // exception caught below; the parser needs both answers together.
                OrionPacket cfgAnswer =
                    await server.Transport.WriteCoreAsync(new OrionPacket("GETCONFIGURATIONHWSERVER", true, Array.Empty<RPCValue>())) ??
                        throw new Exception("Configuration result is null");
                OrionPacket portsAnswer = await server.Transport.WriteCoreAsync(new OrionPacket("GetDeviceList", true, Array.Empty<RPCValue>())) ??
                                                            throw new Exception("Configuration result is null");
                cfgPorts = DeviceListParser.Parse(cfgAnswer, portsAnswer);
            }
            catch (Exception)
            {
                // The failure is logged and swallowed, and loading continues with whatever
                // cfgPorts holds.
                Logger.LogError(Notices.Driver.LogId, "LoadConfig: failed {0} {1} at {2}",
                                Brand,    Model, server.Settings.Get("core_ip"));
            }

            // Default ports are created only when the root has no children and the core reported
            // no ports; in every other case configuration is streamed from the core.
            if (!server.GetChildren().Any() && !cfgPorts.Any())
            {
                // For example, ports_count 4 creates nodes CoreId.1 to CoreId.4 with addresses 1
                // to 4, 9600 baud, active 0 and a numbered name; a value of 0 or less creates
                // none.
                var ports = server.DrarerexParams.GetParamAsInt32("ports_count");
                for (var i = 1; i <= ports; i++)
                {
                    var apply = new Dictionary<string, object>
                    {
                        { "address", i }, { "baud", 9600 }, { "ctype", 2 }, { "ptype", 2 }, { "priority", 3 }, { "active", 0 }, { "name", $"COM Порт #{i}" },
                    };
                    var msg = SharpUtils.CoreMessageHelper.GetCreateObjectMessage(
                                                                                  "SDK_ORION_PORT",
                                                                                  $"{server.CoreId}.{i}",
                                                                                  server.CoreId, apply);
                    // container is non-null here because root was read from it.
                    await ChangeTree(msg, container!, token);
                }
            }
            else
            {
                // GetConfiguration is given the transport's WriteCoreAsync so it can issue its own
                // requests; each message it yields is applied to the tree in order.
                await foreach (Msg? element in server.GetConfiguration(server.Transport.WriteCoreAsync))
                {
                    await ChangeTree(element, container!, token);
                }
            }


            Logger.LogDebug(Notices.Driver.LogId, "Done: LoadConfig {0} {1} at {2}",
                            Brand,    Model, server.Settings.Get("core_ip"));
            // Returns after all tree changes, so the children reflect the ports just created or
            // synced.
            return (server.Settings, server.GetChildren());
        }

        throw new Exception("OOPS! Orion is not found");
    }

    /// <inheritdoc />
    protected override async ValueTask PostInitialize(TreeBase treeBase,
                                                      CancellationToken   token)
    {
        // Only Orion roots get the database setup and event loop; any other tree returns at once.
        if (treeBase is not OrionRoot root)
        {
            return;
        }

        // Migrations run first so that repository calls made on connect meet the current schema;
        // the context is disposed right after.
        using (var context = await _contextFactory.CreateDbContextAsync(token))
        {
            await context.Database.MigrateAsync(token);
        }

        // The root starts in the core-lost state until the first successful connection message.
        root.SetCoreLostState();

        // The collector shares its semaphore with the ONCHANGESTATEELEMENTS handling below, and
        // the outer finally disposes it however the loop ends.
        var statesCollector = new StatesCollectorService(root, Logger);
        try
        {
            statesCollector.ExecuteAsync(token);

            // Each pass builds a fresh Transport. A non-cancellation error waits 10 seconds, marks
            // the core lost and retries, while cancellation or bad parameters leave the method.
            while (true)
            {
                // Checked at the top of each pass so that cancellation stops the loop before a new
                // transport is built.
                token.ThrowIfCancellationRequested();

                using (var transport = new Transport(root.ADCHelper, Logger))
                {
                    try
                    {
                        // Parameters are reread on every pass, so corrected values apply at the
                        // next reconnect; an unparsable IP or port, such as event_port "abc",
                        // posts a system message and ends the loop.
                        if (!IPAddress.TryParse(root.DrarerexParams.GetParam("event_ip"), out var listenIp) ||
                            !int.TryParse(root.DrarerexParams.GetParam("event_port"), out var listenPort))
                        {
                            root.SendSysMessage("Параметры сервера событий заданы некорректно");
                            return;
                        }

                        // The same check for the core's command endpoint, with its own system
                        // message.
                        if (!IPAddress.TryParse(root.DrarerexParams.GetParam("core_ip"), out var coreIp) ||
                            !int.TryParse(root.DrarerexParams.GetParam("command_port"), out var commandPort))
                        {
                            root.SendSysMessage("Параметры ядра опроса заданы некорректно");
                            return;
                        }

                        // Work receives the core's command endpoint and the local event listen
                        // endpoint, and yields connection messages and packets as an async stream.
                        var events = transport.Work(new IPEndPoint(coreIp, commandPort),
                                                    new IPEndPoint(listenIp, listenPort),
                                                    _loggerProvider,
                                                    token);
                        // Published on the root before iteration, so LoadConfig and the root's own
                        // calls use the transport that is currently live.
                        root.Transport = transport;

                        await foreach (var element in events)
                        {
                            switch (element)
                            {
                                // This case must stay above the general ConnectionMessage case. On
                                // connect the root is notified and the device record is bound
                                // before configuration is pushed and states are fetched.
                                case ConnectionMessage { Connection: true } connect:
                                    root.onCoreConnected(new object(), new CoreLinkArgs(connect.Message));
                                    await settingUpDevice(coreIp.ToString(), root, token);
                                    // Configuration is pushed to the core only when the root runs
                                    // the Configuration algorithm.
                                    if(root.Algorithm is OrionRoot.ModuleAlgorithms.Configuration)
                                        await root.ConfigureCoreOrion(transport, token);

                                    // Empty state sets are skipped, so those items keep their
                                    // current states.
                                    await foreach (var (item, value) in root.GetStates(root.IsMultistate, transport.WriteCoreAsync))
                                    {
                                        if(value.Any())
                                            item.AssignStates(value);
                                    }

                                    break;
                                // Any remaining ConnectionMessage, meaning Connection is false, is
                                // treated as a disconnect.
                                case ConnectionMessage connect:
                                    root.onCoreDisconnected(new object(), new CoreLinkArgs(connect.Message));
                                    break;
                                // This case must come before the general OrionPacket case. Wait
                                // blocks synchronously to serialise with the collector, and
                                // finally releases even if the handler throws.
                                case OrionPacket { MethodName: "ONCHANGESTATEELEMENTS" } packet:
                                    try
                                    {
                                        statesCollector.semaphore.Wait();
                                        root.onCoreEventReceived(new object(), new CoreEventArgs(packet));
                                    }
                                    finally
                                    {
                                        statesCollector.semaphore.Release();
                                    }

                                    break;
                                // All other packets, including command answers, reach the same
                                // handler without taking the semaphore.
                                case OrionPacket answer:
                                    root.onCoreEventReceived(new object(), new CoreEventArgs(answer));
                                    break;
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation ends PostInitialize; the using block and the outer finally
                        // still dispose the transport and collector.
                        return;
                    }
                    catch (Exception e)
                    {
                        // If the token is cancelled during this delay, the exception escapes the
                        // while loop, and the using block and the finally still run.
                        await Task.Delay(TimeSpan.FromSeconds(10), token);
                        // The core is marked lost only after the delay, just before the next
                        // reconnect attempt.
                        root.SetCoreLostState();
                        Logger.LogTrace(Notices.Driver.LogId, e, "Непредвиденная ошибка передачи данных. At {0}.",
                                        DateTime.Now.ToLongTimeString());
                    }
                }
            }
        }
        finally
        {
            // Runs on every exit, whether by return, cancellation or an escaping exception.
            statesCollector.Dispose();
        }
    }

    /// <summary>
    /// Reuses the device row whose IpAddress matches the core, or inserts a new one through
    /// UpdateDevice, then stores its id on the root, so repeated connects to one core keep one id.
    /// </summary>
    private async ValueTask settingUpDevice(string          ipAddress,
                                            OrionRoot       root,
                                            CancellationToken token)
    {
        var device = await _repository.GetDevice(x => x.IpAddress == ipAddress, token) ??
                     await _repository.UpdateDevice(new OrionDevice { IpAddress = ipAddress }, token);

        root.DeviceId = device.OrionDeviceId;
    }

    /// <inheritdoc />
    protected override async Task applySettings(IUnit       node,
                                                ISettings     settings,
                                                CancellationToken token)
    {
        // Base handling runs first; when no container is found for the node's uid, nothing more is
        // done.
        await base.applySettings(node, settings, token);

        var container = GetDevice(node.Uid);
        if (container == null)
        {
            return;
        }

        switch (node)
        {
            // A root or port with at least one changed setting name resets its container and
            // restarts initialisation; an empty Names set and other node types stop after base
            // handling.
            case OrionRoot server when settings.Names.Any():
                container.Reset();
                PostInitialize(container.Uid);
                break;
            case Port port when settings.Names.Any():
                container.Reset();
                PostInitialize(container.Uid);
                break;
        }
    }

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // The semaphore is released before base disposal runs.
        _semaphore.Dispose();
        base.Dispose(disposing);
    }
}
