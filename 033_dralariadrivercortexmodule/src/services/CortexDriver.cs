/*
 * Acts as a device driver that builds a tree of objects, zones and outputs under a root node,
 * turns actions on object and output units into arm, disarm and output calls on the device API,
 * and relays transport events to the root's data bus. PostInitialize creates and sets up the API
 * on the root's DeviceLogic, marks states unknown and starts a background listener.
 * DownloadConfiguration and PerformAction both need DeviceLogic to be set first. A settings change
 * on the root cancels the root's task and runs PostInitialize again, which disposes the previous
 * API before building a new one.
 */
using AutoMapper;
using dralaria.driver.cortex.module.api.models;
using dralaria.driver.cortex.module.api;
using dralaria.driver.cortex.module.consts;
using dralaria.driver.cortex.module.services.extensions;
using dralaria.driver.cortex.module.transport;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Logging;
using dralaria.driver.cortex.module.transport.models;
using dralaria.driver.cortex.module.transport.extensions;
using Microsoft.Extensions.Localization;
using dralaria.primitives;

namespace dralaria.driver.cortex.module.services
{

    
    
        internal class CortexDriver : Driver<ICortexApi>
    {
        private readonly ILoggerFactory _loggerFactory;
        private readonly IMapper _mapper;
        private readonly IFactory _factory;
        /// <summary>
        /// Resolves a new ICortexApi in setup each time the driver initializes or reinitializes.
        /// </summary>
        private IDriverContext _context;

        public override string Brand => Constants.BRAND;

        public override string Model => Constants.MODEL;

        public override string Version => Constants.VERSION;

        public override string AsmName => Constants.ASM;

        public override string ServiceOwner => Constants.CORTEX_ROOT;

        public CortexDriver(
             ILoggerFactory loggerFactory,
             IMediator mediator,
             IStringLocalizer<CortexDriver> stringLocalizer,
             IFactory factory,
             IMapper mapper,
             IDriverContext context
             ) : base(loggerFactory.CreateLogger<CortexDriver>(), mediator, stringLocalizer)
        {
            _loggerFactory = loggerFactory;
            _factory = factory;
            _mapper = mapper;
            _context = context;
        }

        /// <summary>
        /// Yields (parent uid, unit) pairs. For an object unit it yields that object's zones and
        /// outputs. For any other unit it yields the objects under the root.
        /// </summary>
        protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<ICortexApi> root, IUnit unit, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
        {
            if (root.DeviceLogic == null)
            {
                // Reached when setup has not yet placed an API on the root.
                throw new CoreException("Service is not initialized");
            }

            // The root comes first on every call with an empty parent uid, even when the unit is
            // an object.
            yield return ("", root);

            if (unit.InternalType == Constants.CORTEX_OBJECT)
            {
                // Falls back to empty settings, so a root without event defaults gives zones an
                // empty mapping.
                var settings = root.Settings.Get<ISettings>(Constants.EVENTS_DEFAULTS, new IxrarenSettings<string>());
                // Copies each default event name and its string value into one mapping. Every zone
                // built below shares that same mapping instance.
                IxrarenSettings<string> zone_events_mapping = new(new Dictionary<string, string>(settings.Names.Select(name => new KeyValuePair<string, string>(name, settings.Get<string>(name)))));

                // Zones take a zero-based number only in their display name and store no number
                // setting, unlike objects and outputs.
                var zone_count = unit.Settings.Get<int>(Constants.ZONE_COUNT, 6); //Zones per Object
                for (int zone_number = 0; zone_number < zone_count; zone_number++)
                {
                    var zone_unit = await ConstructUnit(unit.Uid, Constants.CORTEX_ZONE, $"{Localizer["ax_cortex_zone"]} {zone_number}",
                    new IxrarenSettings<object>(new Dictionary<string, object>
                    {
                        { Constants.EVENTS_MAPPING, zone_events_mapping },
                    }), unit);
                    yield return (unit.Uid, zone_unit);
                }


                var output_count = unit.Settings.Get<int>(Constants.OUTPUT_COUNT, 2); //Output per Object
                await foreach (var item in AddUnits(unit, Constants.CORTEX_OUTPUT, Constants.OUTPUT_NUMBER, output_count))
                {
                    yield return item;
                }
                // Stops here so an object call does not also add objects under the root.
                yield break;
            }

            var object_count = root.Settings.Get<int>(Constants.OBJECT_COUNT, 1);
            await foreach (var item in AddUnits(root, Constants.CORTEX_OBJECT, Constants.OBJECT_NUMBER, object_count))
            {
                yield return item;
            }

        }

        /// <summary>
        /// Display names are zero-based while the stored number is one-based. For example, a count
        /// of 2 gives names ending in 0 and 1, stored as 1 and 2. The localizer key is the
        /// lowercased type.
        /// </summary>
        private async IAsyncEnumerable<(string, IUnit)> AddUnits(IUnit parent, string type, string increment_field, int count)
        {

            for (int i = 0; i < count; i++)
            {
                var unit = await ConstructUnit(parent.Uid, type, $"{Localizer[type.ToLower()]} {i}",
                new Dictionary<string, object>() { { increment_field, (i + 1) } }, parent);
                yield return (parent.Uid, unit);
            }
        }

        protected override async Task<IMessage?> PerformAction(RootNode<ICortexApi> root, IUnit unit, IAction action, CancellationToken token)
        {
            Logger.LogInformation(Constants.LogID, $"PerformAction called: {action.Id}, {unit.InternalType}");
            var api = root.DeviceLogic ??
                      throw new CoreException("Service is not initialized");
            try
            {
                // Both stay 0 when they do not apply. An object unit therefore sends output number
                // 0.
                var object_number = 0;
                var output_number = 0;

                switch (unit.InternalType)
                {
                    case Constants.CORTEX_OUTPUT:
                        // An output reads its object number from its parent object. A missing
                        // parent or setting gives 0.
                        object_number = unit.GetParent(root)?.Settings.Get<int>(Constants.OBJECT_NUMBER, 0) ?? 0;
                        output_number = unit.Settings.Get<int>(Constants.OUTPUT_NUMBER, 0);
                        break;
                    case Constants.CORTEX_OBJECT:
                        object_number = unit.Settings.Get<int>(Constants.OBJECT_NUMBER, 0);
                        break;
                    default:
                        // Only object and output units accept commands.
                        throw new CoreException("Command from an unintended unit");
                }



                Logger.LogInformation(Constants.LogID, $"PerformAction sending command: {action.Id}, {unit.InternalType}");
                // Each branch only creates the task, and the await comes later. An unknown action
                // id throws before any device call. Arm commands send an empty code when the
                // action has none.
                var commandResult = action.Id switch
                {
                    Constants.SET_OUTPUT_ON => api.SetOutput(object_number, output_number, true, token),
                    Constants.SET_OUTPUT_OFF => api.SetOutput(object_number, output_number, false, token),
                    Constants.ARM_STAY => api.SetArm(object_number, ArmState.ArmedStay, action.Settings.Get(Constants.SECURITY_CODE, string.Empty), token),
                    Constants.ARM_AWAY => api.SetArm(object_number, ArmState.ArmedAway, action.Settings.Get(Constants.SECURITY_CODE, string.Empty), token),
                    Constants.DISARM => api.SetArm(object_number, ArmState.Disarmed, action.Settings.Get(Constants.SECURITY_CODE, string.Empty), token),
                    _ => throw new CoreException("Command is not implemented")
                };
                var cr = await commandResult;
                // Joins the localized action name with the localized response text, for example
                // "<action> - <response>".
                var result = Localizer[action.Id.ToLower()] + " - " + cr.GetText(Localizer);
                // Only an exact Accepted response counts as completed. Every other response becomes
                // ACTION_FAILED, with the response text in the event.
                var eventId = cr == CommandResponse.Accepted ? Constants.EVT_ACTION_COMPLETED : Constants.EVT_ACTION_FAILED;



                Logger.LogInformation(Constants.LogID, $"PerformAction executed: {action.Id}, {result}");
                return unit.CreateEvent(eventId, Localizer[eventId.ToLower()], result);
            }
            catch (Exception ex)
            {
                // Logs the full exception and rethrows it unchanged to the caller.
                Logger.LogError(Constants.LogID, "PerformAction error: " + ex.ToString());
                throw;
            }
        }


        /// <summary>
        /// Runs setup with no new settings, marks the states unknown, then starts listening without
        /// awaiting it. The token passed in cancels the listener.
        /// </summary>
        protected override async ValueTask PostInitialize(RootNode<ICortexApi> root, CancellationToken token)
        {
            await setup(root, null, token);
            await root.SetStates(root.DataBus, Localizer, Constants.UNKNOWN, token);
            var cortexApi = root.DeviceLogic;
            // No listener starts if setup left no API on the root.
            if (cortexApi != null)
            {
                _ = Task.Run(async () =>
                {
                    await ListenToTransport(root, cortexApi, token);
                }, token);
            }


        }

        private async Task ListenToTransport(RootNode<ICortexApi> root, ICortexApi cortexApi, CancellationToken token)
        {
            // Missing settings fall back to a local address, port 3023 and a command timeout of 3.
            string host = root.Settings.Get(Constants.ADDRESS, "127.0.0.1");
            int port = root.Settings.Get(Constants.PORT, 3023);
            int timeout = root.Settings.Get(Constants.COMMAND_TIMEOUT, 3);
            try
            {
                await foreach (var eventResult in cortexApi.StartListeningAsync(host, port, timeout, token))
                {
                    Logger.LogInformation(Constants.LogID, eventResult.ToString());

                    // Connection changes produce an event and also update the root states. Plain
                    // device events only produce an event.
                    if (eventResult is CortexConnected connected)
                    {
                        // Passes the connected event's target as the event text.
                        await root.DataBus.Write(EventExtension.CreateEvent(root, Constants.EVT_CONNECTED, Localizer["connected"], connected.to), token);
                        await root.SetStates(root.DataBus, Localizer, Constants.CONNECTED, token);

                    }
                    else if (eventResult is CortexDisconnected disconnected)
                    {
                        await root.DataBus.Write(EventExtension.CreateEvent(root, Constants.EVT_DISCONNECTED, Localizer["disconnected"]),
                                                 token);
                        await root.SetStates(root.DataBus, Localizer, Constants.DISCONNECTED, token);

                    }
                    else if (eventResult is CortexEvent evt)
                    {
                        await root.DataBus.Write(evt.CreateEvent(root, Localizer), token);
                    }



                }
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                // transports will shut down also when cancellation - this is intentional
                Logger.LogInformation("Stopped listening to transport due to cancellation.");
            }
            catch (Exception ex)
            {
                // Any other failure ends the loop. The driver marks itself disconnected and does
                // not start listening again on its own.
                Logger.LogError(Constants.LogID, "Listening to transport failed: " + ex.ToString());
                await root.SetStates(root.DataBus, Localizer, Constants.DISCONNECTED, token);
            }
        }



        /// <summary>
        /// Disposes any existing API first, so only one API stays live per root. It then copies any
        /// given settings onto the root, resolves a new API from the context and installs it
        /// through SetupApi.
        /// </summary>
        private async ValueTask setup(RootNode<ICortexApi> root, ISettings? settings, CancellationToken token)
        {
            if (root.DeviceLogic != null)
                await root.DeviceLogic.DisposeAsync();

            if (settings != null)
            {
                foreach (var name in settings.Names)
                {
                    root.Settings.Set(name, settings[name]);
                }
            }

            var cortexApi = _context.GetService<ICortexApi>() ??
                throw new CoreException("Cortex api cannot be constructed");


            cortexApi = await root.SetupApi(cortexApi);
        }

        /// <summary>
        /// Restarts only for changes on the root node itself, and only when at least one change is
        /// present. Child unit changes are logged and ignored.
        /// </summary>
        protected override Task UpdateSettings(RootNode<ICortexApi> root, IUnit node, ISettings settings, IDictionary<string, (object?, object?)> changes, CancellationToken token)
        {
            Logger.LogInformation(Constants.LogID, "Start of UpdateSettings");
            if (node == root && changes.Any())
            {
                // Cancels the current root task so the running listener stops before
                // PostInitialize disposes the API and starts a new one.
                root.CancelTask();
                _ = PostInitialize(root, root.Token);
            }

            // Returns an already completed task, so callers never wait for the restart.
            return Task.FromResult(0);
        }

    }
}
