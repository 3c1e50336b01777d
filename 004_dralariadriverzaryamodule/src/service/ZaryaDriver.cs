/*
 * Runs a device driver: it downloads the device configuration into a unit tree, then keeps a
 * reconnect loop that opens an event socket and a command socket, builds the API, syncs states and
 * applies streamed changes to the root. PerformAction does not send commands itself; it only
 * queues a ZaryaAction on the API. A background loop started by each connection drains that queue
 * and sends lamp commands over short-lived command connections. A settings change on the root
 * cancels the root's task and starts the loop again.
 */
using dralaria.driver.zarya.module.api;
using dralaria.driver.zarya.module.api.model;
using dralaria.driver.zarya.module.tree;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;
using dralaria.primitives;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Net;

namespace dralaria.driver.zarya.module.service
{
    public class ZaryaDriver : lib.driver.abstraction.Driver<IZaryaApi>, IUnitConstructor
    {
        public const string BRAND = "Avgit";
        public const string MODEL = "Zarya";
        public const string ROOT = "ZARYA_ROOT";
        public const string ASM = "dralaria.driver.zarya";
        public const string VERSION = "1.0.0";

        /// <summary>
        /// Factory for the event socket, whose transport yields batches of SystemChanged; the
        /// command factory below builds blocking string transports for request and reply.
        /// </summary>
        private readonly ITransportFactory<ITransport<System.Collections.Generic.IEnumerable<SystemChanged>>> _transportFactory;
        private readonly ITransportFactory<IBlockingTransport<string>> _cmndTransportFactory;
        private readonly ILoggerFactory _loggerFactory;
        public override string AsmName => ASM;

        public override string Version => VERSION;

        public override string Brand { get; } = BRAND;
        public override string Model { get; } = MODEL;
        public override string ServiceOwner { get; } = ROOT;

        public ZaryaDriver(
            ILoggerFactory loggerFactory,
            IMediator mediator,
            IStringLocalizer<ZaryaDriver> stringLocalizer,
            ITransportFactory<ITransport<IEnumerable<SystemChanged>>> transportFactory,
            ITransportFactory<IBlockingTransport<string>> cmndTransportFactory) : base(loggerFactory.CreateLogger<ZaryaDriver>(), mediator, stringLocalizer)
        {
            _loggerFactory = loggerFactory;
            _transportFactory = transportFactory;
            _cmndTransportFactory = cmndTransportFactory;
        }

        /// <summary>
        /// Throws a bare Exception when the root has no DeviceLogic. Otherwise it stores the
        /// configuration GUID and version in the root settings and streams the units ConfigReader
        /// builds, passing this driver as the IUnitConstructor.
        /// </summary>
        protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(
            RootNode<IZaryaApi> root,
            IUnit unit,
            [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
        {
            var config = await (root.DeviceLogic?.GetConfiguration(token) ?? throw new Exception());
            root.Settings.Set(Root.CONFIG_GUID_PRM, config.ConfigGUID);
            root.Settings.Set(Root.VERSION_PRM, config.Version);

            // The root is yielded first with an empty parent uid, so it exists before any child
            // that names it as parent.
            yield return ("", root);
            await foreach (var parentAndUnit in ConfigReader.ConstructUnits(config, Localizer, root, this))
            {
                yield return parentAndUnit;
            }
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IUnitConstructor;
        /// ConfigReader calls back here and each call goes to the base ConstructUnit.
        /// </summary>
        async ValueTask<IUnit?> IUnitConstructor.Construct(
            string parentUid,
            string internalType,
            string name,
            IDictionary<string, object?>? data,
            IUnit? parent)
        {
            return await ConstructUnit(parentUid, internalType, name, data, parent);
        }

        protected override async ValueTask PostInitialize(RootNode<IZaryaApi> root, CancellationToken token)
        {
            var logger = _loggerFactory.CreateLogger<IZaryaApi>();

            // Puts the root into its default states before the first connection attempt, so a
            // device that never answers still shows defined states.
            await root.SetDefaultStates(Localizer, token);
            
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // Each retry disposes the previous API before a new one is built, so only one
                    // API is live per root.
                    root.DeviceLogic?.Dispose();

                    var client = new System.Net.Http.HttpClient
                    {
                        BaseAddress = new Uri(root.GetUrl()),
                        Timeout = TimeSpan.FromSeconds(10)
                    };

                    // The event transport is bound to root.Token and the command transport to the
                    // loop's token, so each one closes when its own token is cancelled.
                    using (var transport = await _transportFactory.ConnectTcpSocket(
                        root.GetEventEndPoint(),
                        ZaryaApi.GetDataConverter(Logger),
                        root.Token))
                    using (var cmnd = await _cmndTransportFactory.ConnectTcpSocket(
                        root.GetBaseAddress(),
                        ZaryaApi.GetCmndConverter(Logger),
                        token))
                    {
                        var api = ZaryaApi.Construct(
                            client,
                            _loggerFactory.CreateLogger<IZaryaApi>(),
                            transport,
                            root.GetPass(),
                            root.GetCode());

                        await root.SetupApi(api);


                        var states = await api.GetStates(root.Token);
                        // The single | evaluates both calls even when the first returns true. The
                        // states snapshot and a CONNECTED event are published only if either call
                        // returns true.
                        if (root.SetConnected(Localizer) | root.ValidateConfigUid(states.ConfigGuid, Localizer))
                        {
                            await root.DataBus.Write(root.ListCurrentStates, token);

                            IEvent e = root.CreateEvent("CONNECTED", Localizer["CONNECTED".ToLower()]);
                            await root.DataBus.Write(e, token);
                        }

                        // Applies the full state snapshot read at connect time; events received
                        // later are applied as deltas in the loop below.
                        await RootExtension.SetupStates(root, Localizer, states);

                        // Starts draining queued actions without awaiting, so commands run
                        // alongside the event stream; it is awaited only after the stream ends,
                        // before the transports are disposed.
                        var actions = actionProcess(root.GetBaseAddress(), api, root.Token);

                        await foreach (var systemChanged in api.GetEvents(cmnd, root.Token))
                        {
                            // A default SystemChanged stands for an event that could not be
                            // parsed; it is logged and skipped and does not end the stream.
                            if (systemChanged == default)
                            {
                                Logger.LogWarning(112, "Corrupted event is catched");
                            }
                            else
                            {
                                await RootExtension.SetupStates(root, Localizer, systemChanged);
                            }
                        }

                        await actions;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a dropped socket, ends this connection; the loop logs
                    // it and retries.
                    logger.LogWarning(112, "Connection error {ex}", ex);
                    // A cancelled loop is replaced or removed; its replacement sets the root's states itself.
                    if (!token.IsCancellationRequested)
                        await root.SetDefaultStates(Localizer, token);
                }

                // Waits two seconds between reconnects. If the token is cancelled, the delay
                // throws outside the try, so that exception ends the method.
                await Task.Delay(2000, token);
            }
        }
        /// <summary>
        /// Handles one queued action at a time. When the KLS setting AWAIT_CMND is on and its
        /// CONNECTED state is not active, the action goes back into the queue every 250 ms until
        /// AWAIT_TIME passes (60 seconds by default). Example: an action queued at 10:00:00 for an
        /// offline KLS is retried until 10:01:00 and then dropped.
        /// </summary>
        private async ValueTask actionProcess(IPEndPoint address, IZaryaApi api, CancellationToken token)
        {
            await foreach (var (action, unit, kls, dt) in api.GetAction(token))
            {
                var uid = unit.Uid;

                // Continue acts as a marker. It stays when the unit is neither Lamp nor LampGroup
                // or when the command throws, and it is then logged below as a failure.
                var codeResult = HttpStatusCode.Continue;

                if (kls.Settings.Get(KLS.AWAIT_CMND, false))
                {
                    if (!kls.ListCurrentStates.StatesCollection.Any(x => x.State == "CONNECTED" && x.IsActive))
                    {
                        if (DateTimeOffset.Now - dt > TimeSpan.FromSeconds(kls.Settings.Get(KLS.AWAIT_TIME, 60)))
                        {
                            Logger.LogError(112, "KLS isn't online, action is dropped, {action} {dt}", action, dt);
                            continue;
                        }
                        await Task.Delay(250, token);
                        // The action is requeued with its original timestamp, so the wait is
                        // measured from when the action was first queued.
                        await api.AddAction(new(action, unit, kls, dt));
                        continue;
                    }
                }

                if (unit is Lamp lamp)
                {
                    try
                    {
                        // Each command opens its own connection, which is disposed after the
                        // reply, so a broken command socket never affects the event loop.
                        using (var cmnd = await _cmndTransportFactory.ConnectTcpSocket(
                            address,
                            ZaryaApi.GetCmndConverter(Logger),
                            token))
                        {
                            codeResult = await api.DoLampAction(lamp, action, cmnd, token);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogWarning(112, "Command error {ex}", ex);
                    }
                }

                if (unit is LampGroup group)
                {
                    try
                    {
                        using (var cmnd = await _cmndTransportFactory.ConnectTcpSocket(
                            address,
                            ZaryaApi.GetCmndConverter(Logger),
                            token))
                        {
                            codeResult = await api.DoLampAction(group, action, cmnd, token);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogWarning(112, "Command error {ex}", ex);
                    }
                }

                // Only OK and Accepted count as success; every other status, including the
                // Continue marker, is logged as an error.
                if (codeResult != HttpStatusCode.OK && codeResult != HttpStatusCode.Accepted)
                {
                    Logger.LogError(112, "Zarya action is failed: {uid} {actionId} {codeResult}", uid, action, codeResult);
                }
            }
        }
        /// <summary>
        /// Returns as soon as the action is queued. The message returned says the command was added
        /// and does not carry the device's result, which is only logged later by actionProcess.
        /// </summary>
        protected override async Task<IMessage> PerformAction(RootNode<IZaryaApi> root, IUnit unit, IAction action, CancellationToken token)
        {
            if (root.DeviceLogic == null)
            {
                throw new CoreException("Drvier logic isn't initialized", CoreError.DRIVER_API_NOT_INITIALIZED);
            }

            // Picks as KLS the node that has a child whose "zarya_id" setting equals the unit's;
            // actionProcess then reads that node's settings and states.
            var kls = root.GetNode(x => x.GetChildren().Any(c => c.Settings["zarya_id"] == unit.Settings["zarya_id"]));

            var zaryaAction = new ZaryaAction(action.Id, unit, kls, DateTimeOffset.Now);

            var uid = unit.Uid;

            Logger.LogTrace(112, "~~~Process action~~~ Action {actionId} is processing: {uid}", action.Id, uid);

            await root.DeviceLogic.AddAction(zaryaAction);

            Logger.LogTrace(112, "~~~Process action~~~ Action {actionId} is added: {uid}", action.Id, uid);
            return unit.CreateSysInfoEvent(Localizer, Localizer["cmnd_added"]);
        }

        protected override Task UpdateSettings(
            RootNode<IZaryaApi> root,
            IUnit node, 
            ISettings settings, 
            IDictionary<string, (object oldVal, object newVal)> changes,
            CancellationToken token)
        {
            if (node == root && changes.Any())
            {
                // Any change to the root's settings cancels its task and starts a new connection
                // loop without awaiting it, using root.Token as read after the cancel. Changes to
                // other nodes restart nothing.
                root.CancelTask();
                PostInitialize(root, root.Token);
            }

            return Task.FromResult(0);
        }
    }
}
