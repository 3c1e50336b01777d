/*
 * Connects a Rubezh R3 panel to the driver framework: it imports the panel's device tree and zones
 * as units, keeps a polling session running, and sends user actions to the panel. PostInitialize
 * runs a reconnect loop that builds an API client from the root's settings and passes it to
 * root.SetupApi. It then reads initial states and the supported-command map, and streams polled
 * states and events onto the data bus. DownloadConfiguration and PerformAction read
 * root.DeviceLogic and throw a CoreException while it is null. UpdateSettings restarts the loop
 * when the root's connection settings change.
 */
using dralaria.driver.rubezh_r3.module.api;
using dralaria.driver.rubezh_r3.module.api.models;
using dralaria.driver.rubezh_r3.module.models;
using dralaria.driver.rubezh_r3.module.models.converters;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using States = dralaria.driver.rubezh_r3.module.models.converters.States;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_r3.module.services
{
    internal class RubezhDriver : Driver<IRubezhApi>
    {
        private readonly IRubezhApiFactory _apiFactory;
        private readonly service.IGlobalRepository _context;
        /// <summary>
        /// Command map that PerformAction checks against; it starts empty, and each successful
        /// session replaces it wholesale with the panel's latest answer.
        /// </summary>
        private Dictionary<string, List<string>> _suppotredCommands;

        public override string Brand { get => "Rubezh"; }
        public override string Model { get => "R3"; }
        public override string Version { get => "1.0.0"; }
        public override string AsmName { get => "dralaria.driver.rubezh_r3"; }
        public override string ServiceOwner => "AX_RUBEZH_R3";

        public RubezhDriver(ILogger<RubezhDriver> logger,
                            IMediator mediator,
                            IStringLocalizer<RubezhDriver> stringLocalizer,
                            IRubezhApiFactory apiFactory,
                            service.IGlobalRepository context)
            : base(logger, mediator, stringLocalizer)
        {
            _apiFactory = apiFactory;
            _context = context;
            _suppotredCommands = [];
        }

        /// <summary>
        /// Yields (parent uid, unit) pairs: first the root, then each top-level device, then each
        /// zone. Nested devices are attached to their parents inside the recursion rather than
        /// yielded here.
        /// </summary>
        protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<IRubezhApi> root, IUnit unit, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
        {
            Logger.LogInformation(DriverConstants.LogID, $"Start of {nameof(DownloadConfiguration)}");

            var api = root.DeviceLogic ?? throw new primitives.server.exceptions.CoreException("Service is not initialized", primitives.CoreError.SERVICE_NOT_INITIALIZED);


            // The root goes first with an empty parent, so consumers know it before any child
            // refers to its uid.
            yield return (string.Empty, root);

            // A single GetConfiguration call supplies both the device tree and the zone list used
            // below.
            var internalConfiguration = await api.GetConfiguration(token);

            await foreach (var system in CreateUnitFromInternalConfiguration(root, internalConfiguration.Devices))
            {
                yield return ((root as IxrarenNode<IUnit>).Uid, system);
            }

                // Resets the stored event id to 1 for this panel's URL (the key Poll reads) after a
                // fresh configuration import.
                await _context.UpdateRybezhEventId($"http://{unit.Settings.Get<string>("address", "203.0.113.2")}:{unit.Settings.Get<int>("port", 8091)}", 1, token);

                // Zones become flat AX_RUBEZH_R3_AREA units directly under the root, with the zone
                // Id stored under "guiddevice", the key PerformAction reads when addressing a zone
                // command.
                foreach (var area in internalConfiguration.Zones)
                {
                    var dict = new Dictionary<string, object> { { "guiddevice", area.Id } };
                    var node = await ConstructUnit((root as IxrarenNode<IUnit>).Uid, "AX_RUBEZH_R3_AREA", area.Name,
                        dict,
                        root);

                    yield return ((root as IxrarenNode<IUnit>).Uid, node);
                }


        }

        /// <summary>
        /// Awaits each top-level subtree in turn, so devices are yielded one at a time in source
        /// order.
        /// </summary>
        private async IAsyncEnumerable<IUnit> CreateUnitFromInternalConfiguration(IUnit parent, IEnumerable<InternalDevice> devices)
        {
            foreach (var device in devices)
            {
                yield return await CreateUnitFromInternalConfiguration(parent, device);
            }
        }

        /// <summary>
        /// Builds one unit and recurses into device.Devices, attaching each built child to it. For
        /// example, a device with two sub-devices returns a single unit that already holds two
        /// children.
        /// </summary>
        private async Task<IUnit> CreateUnitFromInternalConfiguration(IUnit parent, InternalDevice device)
        {
            var dict = new Dictionary<string, object> { 
                    { "guiddevice", device.Guid }, 
                    { "classguid", device.ClassGuid }
            };
            var system = await ConstructUnit(parent.Uid, device.InternalType, device.Name,
                dict,
                parent);

            foreach (var dt in device.Devices)
            {
                var unit = CreateUnitFromInternalConfiguration(system, dt);
                system.AddChild(unit.Result);
            }

            return system;
        }


        protected override async Task<IMessage> PerformAction(RootNode<IRubezhApi> root, IUnit unit, IAction action, CancellationToken token)
        {
            Logger.LogInformation(DriverConstants.LogID, $"Start of {nameof(PerformAction)}");

            var APIService = root.DeviceLogic ?? throw new primitives.server.exceptions.CoreException("Service is not initialized", primitives.CoreError.SERVICE_NOT_INITIALIZED);

            // An unsupported command returns an informational event instead of throwing, and
            // nothing is sent to the panel.
            if (!unit.IsSupportedCommand(action.Id, _suppotredCommands))
            {
                return primitives.@extension.EventExtension.CreateSysInfoEvent(root, Localizer, Localizer["NOT_SUPPORTED_ACTION".ToLower()]);
            }

            // Empty when the unit has no "guiddevice" setting.
            string guid = unit.Settings.Get<string>("guiddevice", string.Empty);
            // Routing is by unit type: the root unit sends a reset that ignores the guid, a zone
            // unit sends a zone command, and every other type is treated as a device.
            var response = unit.InternalType switch
            {
                "AX_RUBEZH_R3" => await APIService.SendResetCommand(action.Id, token),
                "AX_RUBEZH_R3_AREA" => await APIService.SendZoneCommand(action.Id, guid, token),
                _ => await APIService.SendDeviceCommand(action.Id, guid, token),
            };

            // Success is judged only by an empty ErrorMessage. The localized action name is passed
            // as the argument of the result text.
            var localeKey = string.IsNullOrEmpty(response.ErrorMessage) ? "ACTION_COMPLETED" : "ACTION_NOT_COMPLETED";

            var the_message = Localizer[localeKey.ToLower(), Localizer[action.Id.ToLower()]];

            return primitives.@extension.EventExtension.CreateSysInfoEvent(root, Localizer, the_message);
        }

        protected override async ValueTask PostInitialize(RootNode<IRubezhApi> root, CancellationToken token)
        {
            Logger.LogInformation(DriverConstants.LogID, $"Start of {nameof(PostInitialize)}");

            // The initial states are written once, before any connection attempt, and only when
            // there is at least one.
            var states = States.GetInitialStates(root, Localizer);

            if (states.StatesCollection.Count > 0)
                await root.DataBus.Write(states, token);

            // Each pass is one connection session. When Poll ends or an error is caught, the loop
            // waits and reconnects.
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // The using scope disposes the client at the end of every pass, including
                    // passes that end by exception.
                    using var api = _apiFactory.CreateApi($"http://{root.Settings.Get<string>("address", "localhost")}:{root.Settings.Get<int>("port", 8091)}",
                        root.Settings.Get<int>("client_port", 8096));

                    await root.SetupApi(api);

                    var internalStates = await api.GetStates(token);

                    // GetStates turns the panel's snapshot into state updates and, through the out
                    // parameter, into events.
                    var updatedStates = States.GetStates(root, internalStates, Localizer, out var events);

                    var suppTasks = api.GetSupportedCommands(token);

                    _suppotredCommands = await suppTasks;

                    // CONNECTED and the root's full state list are written only when
                    // GetConnectionState returns true for the connected flag.
                    if (States.GetConnectionState(root, Localizer, true))
                    {
                        await root.DataBus.Write(primitives.@extension.EventExtension.CreateEvent(root, "CONNECTED", Localizer["CONNECTED".ToLower()]), default);
                        await root.DataBus.Write(root.ListCurrentStates, token); //Важно: ListCurrentStates вставлять ПОСЛЕ сообщения CONNECTED
                    }

                    // Each update is applied to its node's current states, and uids with no node
                    // are skipped. The whole batch is then written once.
                    if (updatedStates.StatesCollection.Any())
                    {
                        foreach (var upd in updatedStates.StatesCollection)
                        {
                            var node = root.GetNode(upd.Uid);

                            if (node is null)
                                continue;

                            node.ListCurrentStates.Update(upd);
                        }

                        await root.DataBus.Write(updatedStates, token);
                    }

                    if (events is not null)
                    {
                        await root.DataBus.Write(events, default);
                    }


                    // For each polled item, a states batch writes every touched node's full
                    // current-state list and then that batch's events. An events batch is written
                    // as is, and any other item is ignored.
                    await foreach (var newState in api.Poll(token))
                    {
                        // Gives the variable a value before the switch. Only the InternalStates
                        // branch overwrites it through the out parameter.
                        var newStateEvents = primitives.@extension.EventExtension.Concat([]);
                        IIxrarenModel updateNodes = newState switch
                        {
                            InternalStates polledStates => States.GetStates(root, polledStates, Localizer, out newStateEvents),
                            InternalEvents polledEvents => States.GetEvents(root, polledEvents, Localizer),
                            _ => null
                        };

                        if (updateNodes is not null)
                        {
                            // An empty states batch falls through to the events check and is
                            // dropped.
                            if (updateNodes is IStates updates && updates.StatesCollection.Count > 0)
                            {
                                foreach (var upd in updates.StatesCollection)
                                {
                                    var node = root.GetNode(upd.Uid);

                                    if (node is null)
                                        continue;

                                    node.ListCurrentStates.Update(upd);

                                    await root.DataBus.Write(node.ListCurrentStates, token);
                                }

                                await root.DataBus.Write(newStateEvents, token);
                            }
                            else if (updateNodes is IEvents)
                            {
                                await root.DataBus.Write(updateNodes, token);
                            }
                        }
                    }
                }
                catch (OperationCanceledException e)
                {
                    // Cancellation is logged at trace level only, with no DISCONNECTED event.
                    Logger.LogTrace(DriverConstants.LogID, $"OperationCanceledException: {{0}}", e);
                }
                catch (Exception e)
                {
                    // Any other failure is logged. DISCONNECTED and the state list are written
                    // only when GetConnectionState returns true for the disconnected flag, and the
                    // loop then retries.
                    Logger.LogError(DriverConstants.LogID, $"PostInitialize error: {{0}}", e);

                    if (States.GetConnectionState(root, Localizer, false))
                    {
                        await root.DataBus.Write(primitives.@extension.EventExtension.CreateEvent(root, "DISCONNECTED", Localizer["DISCONNECTED".ToLower()]), default);
                        await root.DataBus.Write(root.ListCurrentStates, token); //Важно: ListCurrentStates вставлять ПОСЛЕ сообщения DISCONNECTED                        
                    }
                }

                // Fixed five-second pause between sessions, applied after both failed and normally
                // ended sessions.
                await Task.Delay(TimeSpan.FromSeconds(5d), token);
            }
        }

        protected override Task UpdateSettings(RootNode<IRubezhApi> root, IUnit node, ISettings settings, IDictionary<string, (object,object)> changes, CancellationToken token)
        {
            // Only root-level changes to address, port or client_port restart the session. Other
            // changes return without action.
            if (root == node && changes.Keys.Any(x => x == "address" || x == "client_port" || x == "port"))
            {
                Logger.LogInformation(DriverConstants.LogID, $"Start of {nameof(UpdateSettings)}");

                root.CancelTask();

                // The new loop starts on root.Token after CancelTask and is not awaited, so
                // UpdateSettings returns while that loop keeps running.
                PostInitialize(root, root.Token);
            }
            
            return Task.CompletedTask;
        }
    }
}
