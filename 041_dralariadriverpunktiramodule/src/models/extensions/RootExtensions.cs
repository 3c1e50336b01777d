/*
 * Extension methods on the driver's root node read connection settings and push device status into
 * the node tree. A full status snapshot enters through the SetupStates overload taking
 * PunktirAStates. It marks the root connected, then walks each security segment, marking its lines
 * connected and matching controllers, sensors, I/O, SCP and relay modules by address to apply
 * their states. Incremental updates enter through the overload taking a SystemChanged list, which
 * resolves each change to a unit or child unit and writes the new state and event.
 * ProcessDisconnect handles the reverse transition, and each state or event change is written to
 * the root's DataBus.
 */
using System.Net;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.lib.driver.abstraction;
using dralaria.driver.punktir_a.module.api.interfaces;
using dralaria.driver.punktir_a.module.consts;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.driver.punktir_a.module.models.tree;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.punktir_a.module.models.extensions
{
    public static class RootExtensions
    {
        /// <summary>
        /// The device "password" setting wins, and "param_password" is used only when the device
        /// value is empty. For example, "" and "abc" give "abc", while "x" and "abc" give "x"; when
        /// both are empty the result is "".
        /// </summary>
        internal static string GetPassword<T>(this RootNode<T> root) 
            where T : IDisposable
        {
            string passDevice = root.Settings.Get<string>("password", "");
            string passPlugin = root.Settings.Get<string>("param_password", "");
            
            
            if (string.IsNullOrEmpty(passDevice) && !string.IsNullOrEmpty(passPlugin))
            {
                return passPlugin;
            }
            return passDevice;
        }

        /// <summary>
        /// Unlike the other readers here, no fallback value is passed to Get for "param_code".
        /// </summary>
        internal static string GetCode<T>(this RootNode<T> root) 
            where T : IDisposable
        {
            return root.Settings.Get<string>("param_code");
        }

        internal static string GetUrl<T>(this RootNode<T> root) 
            where T : IDisposable
        {
            return $"http://{root.Settings["param_address"]}:{root.Settings["param_port"]}";
        }

        internal static IPEndPoint GetBaseAddress<T>(this RootNode<T> root) 
            where T : IDisposable
        {
            return new IPEndPoint(root.Settings.Get<IPAddress>("param_address"), root.Settings.Get<int>("param_port"));
        }

        /// <summary>
        /// Uses the same device address as GetBaseAddress but a separate "param_event_port", so
        /// event traffic can use a different port from API calls.
        /// </summary>
        internal static IPEndPoint GetEventEndPoint<T>(this RootNode<T> root) 
            where T : IDisposable
        {
            return new IPEndPoint(root.Settings.Get<IPAddress>("param_address"), root.Settings.Get<int>("param_event_port"));
        }

        /// <summary>
        /// The connected state list and the connected event are published only when SetConnected
        /// returns true. The unsynchronized state is rebuilt on every call from the configuration
        /// GUID check and written only if it changed the current state list.
        /// </summary>
        private static async ValueTask processConnect(this RootNode<IPunktirAApi> root, ILogger logger, IStringLocalizer localizer,
            PunktirAStates states, CancellationToken token)
        {
            if (root.SetConnected(localizer))
            {
                await root.DataBus.Write(root.ListCurrentStates, token);
                var eventConnect = EventExtension.CreateEvent(root, "EVENT_CONNECTED", localizer["EVENT_CONNECTED".ToLower()]);
                await root.DataBus.Write(eventConnect, token);
            }
            var valid = root.ValidateConfigUid(states.ConfigGuid, localizer);

           
            var currentState = StateExtension.CreateState(root, "STATE_UNSYNCHRONIZED", localizer["STATE_UNSYNCHRONIZED".ToLower()], valid);
            if (root.ListCurrentStates.Update(currentState))
            {
                await root.DataBus.Write(currentState, token);
            }
        }
        /// <summary>
        /// All work is gated on SetDisconnected returning true, so repeated failures log the error
        /// and emit the disconnected event once. The order is: the state list, then the event, then
        /// disabling child units.
        /// </summary>
        internal static async ValueTask ProcessDisconnect(this RootNode<IPunktirAApi> root, ILogger logger, IStringLocalizer localizer, 
            Exception ex, CancellationToken token)
        {
            if (root.SetDisconnected(localizer))
            {
                logger.LogError(Constants.LogID, ex, "Post initialize error");
                await root.DataBus.Write(root.ListCurrentStates, token);
                var eventDisconnect = EventExtension.CreateEvent(root, "EVENT_DISCONNECTED", localizer["EVENT_DISCONNECTED".ToLower()]);
                await root.DataBus.Write(eventDisconnect, token);
                await root.DisableChildUnits(root, localizer, token);
            }
        }

        /// <summary>
        /// Every child of the root must be a SecuritySegmentUnit, or Cast throws
        /// InvalidCastException. Each segment is marked connected even when the snapshot has no
        /// entry for it, and only the per-unit updates are skipped in that case.
        /// </summary>
        internal static async ValueTask SetupStates(
            this RootNode<IPunktirAApi> root, ILogger logger, IStringLocalizer localizer,
            PunktirAStates states, CancellationToken token)
        {
            await processConnect(root, logger, localizer, states, token);
            foreach (var segmentNode in root.GetChildren().Cast<SecuritySegmentUnit>())
            {
                if (segmentNode.SetState(localizer, "STATE_CONNECTED"))
                {
                    await root.DataBus.Write(segmentNode.ListCurrentStates, token);
                }
                
                var segment = (IUnit)segmentNode;
                var segmentId = segment.GetId();
                // The snapshot segment is matched by its Addr against the segment's id, and the
                // first match is taken.
                var jSec = states.SecuritySegments.FirstOrDefault(x => x.Addr == segmentId);
                if (jSec == null) continue;
                
                await processUnits<ControllersLine>(segment, root.DataBus, localizer, "AX_PUNKTIR_A_CONTROLLER_LINE", token);
                await processUnits<SensorsLine>(segment, root.DataBus, localizer, "AX_PUNKTIR_A_SENSOR_LINE", token);
                // Controllers, I/O modules and relay modules share the internal type
                // AX_PUNKTIR_A_CONTROLLER and are told apart by item types _0, _1 and _3. Sensors
                // pass null, so no item-type filter applies to them. Controllers and relay modules
                // are matched by IpAddr, and the other kinds by Addr.
                await processSpecificUnits(segment, logger, jSec.Controllers, "AX_PUNKTIR_A_CONTROLLER", "param_string_item_type_0",
                    controller => controller.IpAddr, (unit, controller) => unit.SetControllerState(root, controller, localizer, token));
                await processSpecificUnits(segment, logger, jSec.Sensors, "AX_PUNKTIR_A_SENSOR", null,
                    sensor => sensor.Addr, (unit, sensor) => unit.SetSensorState(root, sensor, localizer, token));
                await processSpecificUnits(segment, logger, jSec.IoModules, "AX_PUNKTIR_A_CONTROLLER", "param_string_item_type_1",
                    ioModule => ioModule.Addr, (unit, ioModule) => unit.SetIoModuleState(root, ioModule, localizer, token));
                await processSpecificUnits(segment, logger, jSec.ScpModules, "AX_PUNKTIR_A_SCP_MODULE", "param_string_item_type_2",
                    scpModule => scpModule.Addr, (unit, scpModule) => unit.SetScpModuleState(root, scpModule, localizer, token));
                await processSpecificUnits(segment, logger, jSec.RelayModules, "AX_PUNKTIR_A_CONTROLLER", "param_string_item_type_3",
                    relayModule => relayModule.IpAddr, (unit, relayModule) => unit.SetRelayModuleState(root, relayModule, localizer, token));
            }
        }

        /// <summary>
        /// Marks each node that GetNodes returns for the given internal type as connected, and
        /// writes its state list only if SetState reports a change. Cast throws if a node of that
        /// type is not a T.
        /// </summary>
        private static async Task processUnits<T>(IUnit segment, IDataBus<IIxrarenModel> bus, 
            IStringLocalizer localizer, string internalType, CancellationToken token)
            where T : UnitBase
        {
            foreach (var unit in segment.GetNodes(x => x.InternalType == internalType).Cast<T>())
            {
                if (unit.SetState(localizer, "STATE_CONNECTED"))
                {
                    await bus.Write(unit.ListCurrentStates, token);
                }
            }
        }
        
        /// <summary>
        /// For each snapshot item, this finds the unit by internal type, by item type when one is
        /// given, and by "param_addr" equal to the item's id. Units lacking "param_addr" read as
        /// -1, so they never match a non-negative id. A missing unit is logged as a warning and
        /// skipped, and state updates run one at a time in item order.
        /// </summary>
        private static async Task processSpecificUnits<T>(IUnit segment, ILogger logger, IEnumerable<T> items,
            string internalType, string? itemType, Func<T, long> getId, Func<IUnit, T, Task> setState)
            where T : class
        {
            foreach (var item in items)
            {
                var id = getId(item);
                var unit = segment.GetNode(x => 
                    x.InternalType == internalType && 
                    (itemType is null || x.Settings.Get<string>("param_string_item_type", "") == itemType) && 
                    x.Settings.Get<long>("param_addr", -1) == id);
                
                if (unit == null)
                {
                    logger.LogWarning(Constants.LogID, "{0} {1} not found", typeof(T).Name, id);
                    continue;
                }
                await setState(unit, item);
            }
        }
        
        internal static async ValueTask SetupStates(this RootNode<IPunktirAApi> root, ILogger logger, 
            IStringLocalizer localizer, List<SystemChanged> systemChanges, CancellationToken token)
        {
            foreach (var systemChange in systemChanges)
            {
                // A "notify" entry returns from the whole method, so it and every later entry in
                // the list are left unprocessed.
                if (systemChange.DocType.Equals("notify"))
                {
                     return;
                }

                var segment = root.GetChildren()
                    .FirstOrDefault(x => x.GetId() == systemChange.SegmentId);

                if (segment == null)
                {
                    logger.LogWarning(Constants.LogID, "Segment {0} not found", systemChange.SegmentId);
                    continue;
                }
                
                foreach (var change in systemChange.Changes)
                {
                    // Here the unit is matched by GetId, not by the "param_addr" setting used for
                    // snapshot matching, and the item type is first converted to an internal type.
                    var unit = segment.GetNode(x => x.InternalType == 
                        ConfigurationConverter.ToInternalType(change.ItemType) && x.GetId() == change.ItemAddr);
                    if (unit == null)
                    {
                        logger.LogWarning(Constants.LogID, "{0} {1} not found", ConfigurationConverter.ToInternalType(change.ItemType), change.ItemAddr);
                        continue;
                    }

                    if (change.ChildAddr is not null)
                    {
                        var childUnits = unit.GetChildren();
                        // An input state change targets an input and an output state change an
                        // output, since those children can share an address; any other kind
                        // matches a child by address alone.
                        unit = change.Changed switch
                        {
                            Constants.CHANGE_INPUT_STATE => childUnits.FirstOrDefault(x => x.InternalType == "AX_PUNKTIR_A_INPUT" && x.GetId() == change.ChildAddr),
                            Constants.CHANGE_OUTPUT_STATE => childUnits.FirstOrDefault(x => x.InternalType == "AX_PUNKTIR_A_OUTPUT" && x.GetId() == change.ChildAddr),
                            _ => childUnits.FirstOrDefault(x => x.GetId() == change.ChildAddr),
                        };
                    }

                    // Also skips the case where the child lookup found nothing, because a null
                    // unit fails the type pattern.
                    if (unit is not UnitBase u) continue;
                    
                    // While the unit holds an alarm state, any change other than a disarm or a
                    // connection change is skipped for this unit only, so later changes and
                    // segments in the list are still applied.
                    if (u.ContainAlarmState().Item1 && change.Data != SensorUnit.DISARMED_STATE && change.Changed != Constants.CHANGE_CONNECTION) continue;
                    
                    // A tech state change carries a fault bitmap read per unit type; every other
                    // kind maps data to a state list and takes its first entry, so that list must
                    // never be empty.
                    var state = change.Changed == Constants.CHANGE_TECH_STATE
                        ? unit.GetTechStates(change.Data)
                        : u.SetupStates(change.Data).First();
                    
                    // SetState returning false means the state did not change, so no duplicate
                    // state or event is written.
                    if (!u.SetState(localizer, state)) continue;

                    var haveChild = unit.GetChildren().Any();
                    // The "or" pattern binds to state only, so this reads as haveChild && (state
                    // is "STATE_DISCONNECTED" or "STATE_UNKNOWN").
                    if (haveChild && state is "STATE_DISCONNECTED" or "STATE_UNKNOWN")
                    {
                        await unit.DisableChildUnits(root, localizer, token);
                    }
                    // The ticks are reused as they are, and only the kind is set to Utc, so no
                    // time-zone shift is applied.
                    var timestamp = new DateTime(systemChange.Timestamp.Ticks, DateTimeKind.Utc);
                    await root.WriteStateAndEvent(u, localizer, state, timestamp, token);
                }
            }
        }

        /// <summary>
        /// The item type setting is checked first. Item type _0 reads LKA faults on a
        /// ControllerUnit, and _1 and _3 read module faults on one. Any other item type falls
        /// through to the internal type for sensors and SCP modules. Anything unmatched reports
        /// "STATE_CONNECTED", and a cast throws if the node's class does not match its setting.
        /// </summary>
        private static string GetTechStates(this IUnit unit, int data)
        {
            return unit.Settings.Get<string>("param_string_item_type", "") switch
            {
                "param_string_item_type_0" => ((ControllerUnit)unit).SetupLkaFaults(data),
                "param_string_item_type_1" => ((ControllerUnit)unit).SetupModuleFaults(data),
                "param_string_item_type_3" => ((ControllerUnit)unit).SetupModuleFaults(data),
                _ => unit.InternalType switch
                {
                    "AX_PUNKTIR_A_SENSOR" => ((SensorUnit)unit).SetupModuleFaults(data),
                    "AX_PUNKTIR_A_SCP_MODULE" => ((ScpModuleUnit)unit).SetupModuleFaults(data),
                    _ => "STATE_CONNECTED",
                }
            };
        }
    }
}
