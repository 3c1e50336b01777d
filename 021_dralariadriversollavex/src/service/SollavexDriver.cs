/*
 * Runs a hub as a root node with numbered sensor children, turning events from the hub's event
 * stream into unit states and events on the root's data bus. DownloadConfiguration builds the
 * child devices, and PostInitialize restores their saved states before it starts listening. Each
 * event goes to ParseEvent, which finds its root by serial number and its device by sensor and
 * repeater id, then persists the result through saveStates. A background CheckStateAsync loop
 * shares the last-message times with ParseEvent and flips the root between CONNECT and DISCONNECT,
 * either after a silence timeout or by ping.
 */
using dralaria.primitives.poco.interfaces.messages;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.sollavex.module.units;
using System.Collections.Generic;
using dralaria.driver.sollavex.module;
using dralaria.driver.sollavex.module.consts;
using System.Runtime.CompilerServices;
using dralaria.driver.sollavex.api;
using System.Net.NetworkInformation;
using System.Linq;

namespace dralaria.driver.sollavex.service
{
    public class SollavexDriver : Driver<Transport>
    {
        private readonly IFactory _factory;
        private readonly IUidGenerator<IUnit> _uidGenerator;
        private readonly ILogger<SollavexDriver> _logger;
        private readonly IGlobalRepository _context;
        /// <summary>
        /// Holds the local time of each root's last event, keyed by root Uid. ParseEvent writes it
        /// from the listening loop while CheckStateAsync reads it on a separate task, hence the
        /// concurrent dictionary.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentDictionary<string, DateTime> dateTimeMsgByRoot = new();
        public override string Brand => "Sollavex";

        public override string Model => "Obelisk";

        public override string Version => "1.0.0";

        public override string AsmName => "dralaria.driver.sollavex";

        public override string ServiceOwner => "OBELISK_ROOT";

        public SollavexDriver(IFactory factories, ILogger<SollavexDriver> logger, IMediator mediator, IStringLocalizer<SollavexDriver> stringLocalizer, IUidGenerator<IUnit> uidGenerator, IGlobalRepository context) : base(logger, mediator, stringLocalizer)
        {
            _factory = factories;
            _logger = logger;
            _uidGenerator = uidGenerator;
            _context = context;
        }

        protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<Transport> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
        {
            // The root is yielded first, with an empty parent id, so its children find their parent.
            yield return ("", root);

            // Creates child_count devices, 1 when unset, numbered from 1. With child_count 3 it
            // yields sensors with sensor_id 1, 2 and 3, all with repeater_id 0, which ParseEvent
            // later matches against incoming events.
            for (int i = 1; i <= root.Settings.Get("child_count", 1); i++)
            {
                var settings = _factory.CreateSettings<object>(new Dictionary<string, object>
                {
                    {"repeater_id", 0 },
                    {"sensor_id", i }
                });
                var id = await _uidGenerator.CreateIdAsync(root.Uid, "OBELISK_DEVICE", root);
                var dev = new Device(id, "OBELISK_DEVICE", $"{Localizer["obelisk_device"]} {i}", UnitType.Sensor, settings);
                yield return (root.Uid, dev);
            }

            // Every child starts with UNKNOWN active, and that state is persisted at once, so a
            // restart before any event still restores UNKNOWN.
            foreach (var dev in root.GetChildren())
            {
                dev.ListCurrentStates.Update(dev.CreateState("UNKNOWN", Localizer["UNKNOWN".ToLower()], true));
                await root.DataBus.Write(dev.ListCurrentStates);
                await _context.UpdateSollavexStates(dev.Uid, System.Text.Json.JsonSerializer.Serialize(dev.ListCurrentStates.StatesCollection.Select(x => x.State)), token);
            }
            await root.DataBus.Write(root.CreateSysInfoEvent(Localizer, Localizer["conf_good"]));
        }

        protected override async ValueTask PostInitialize(RootNode<Transport> root, CancellationToken token)
        {
            // The root starts with DISCONNECT active and CONNECT inactive until ParseEvent or the
            // ping check marks it connected.
            var api = await root.SetupApi(new Transport(_logger));
            root.ListCurrentStates.Update(root.CreateState("CONNECT", Localizer["CONNECT".ToLower()], false));
            root.ListCurrentStates.Update(root.CreateState("DISCONNECT", Localizer["DISCONNECT".ToLower()], true));

            foreach (var dev in root.GetChildren())
            {
                try
                {
                    List<string> list;
                    var states = await _context.GetSollavexStates(dev.Uid, token);
                    // The stored value is a JSON array of state names written by saveStates, and
                    // each name is restored as an active state. A null result, as from the JSON
                    // literal null, falls back to UNKNOWN.
                    list = System.Text.Json.JsonSerializer.Deserialize<List<string>>(states, (System.Text.Json.JsonSerializerOptions)null);

                    if (list is not null)
                        foreach (var state in list)
                        {
                            dev.ListCurrentStates.Update(dev.CreateState(state, Localizer[state.ToLower()], true));
                        }
                    else
                    {
                        dev.ListCurrentStates.Update(dev.CreateState("UNKNOWN", Localizer["UNKNOWN".ToLower()], true));
                    }
                    await root.DataBus.Write(dev.ListCurrentStates);
                }
                catch (System.Exception)
                {
                    _logger.LogError(SollavexConsts.ALDABEX_LOG_ID, $"Error get states {dev.Uid}");
                }
            }
            await root.DataBus.Write(root.ListCurrentStates);

            // The connection watchdog runs in the background on the same token, so cancelling the
            // root task stops both it and the event loop.
            _ = Task.Run(() => CheckStateAsync(root, token), token);

            // Listens on port_server, 15000 when unset, and handles events one at a time in
            // arrival order. The method stays here until the stream ends.
            await foreach (var ev in api.EventsListening(root.Settings.Get<string>("app_key"), root.Settings.Get("port_server", 15000), token))
            {
                await ParseEvent(ev, token);
            }

            await Task.Yield();
        }

        protected override Task UpdateSettings(RootNode<Transport> root, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
        {
            // Cancels the running root task and starts PostInitialize again without awaiting it,
            // so the returned task completes while the new listener keeps running.
            root.CancelTask();
            this.PostInitialize(root, token);
            return Task.CompletedTask;
        }

        protected override async Task<IMessage> PerformAction(RootNode<Transport> node, IUnit unit, IAction action, CancellationToken token)
        {
            if ("RESET_STATES" == action.Id && unit != null)
            {
                foreach (var item in unit.ListCurrentStates.StatesCollection)
                {
                    // RESET_STATES clears alarm-like states only, leaving OK, the connection pair
                    // and battery levels as they are. saveStates then turns OK back on when
                    // nothing else remains active.
                    if (item.State != "OK" && item.State != "CONNECT" && item.State != "DISCONNECT" && !item.State.Contains("BATTSTAT"))
                    {
                        unit.ListCurrentStates.Update(unit.CreateState(item.State, Localizer[item.State.ToLower()], false));
                    }
                }
                await node.DataBus.Write(unit.ListCurrentStates);
                await saveStates(node, unit, token);
            }
            // Any action id, including an unknown one or a RESET_STATES without a unit, gets the
            // same action_done info event.
            return await Task.FromResult<IMessage>(node.CreateSysInfoEvent(Localizer, Localizer["action_done"]));
        }

        public async Task ParseEvent(EventDevice ev, CancellationToken ctoken)
        {
            _logger.LogDebug(SollavexConsts.ALDABEX_LOG_ID, "ParseEvent");
            var msg = EventHelper.ToMessage(ev);
            // The root is the first one in the repository whose sn_device setting equals the
            // serial from the message. Events from unknown serials are dropped.
            var root = Repository.GetAll().FirstOrDefault(x => x != null && x.Settings.Get<string>("sn_device", "") == msg.Serial);

            if (root is null)
            {
                _logger.LogDebug(SollavexConsts.ALDABEX_LOG_ID, $"Root sn: {ev.Device} not found");
                return;
            }
            // This hub's time of its last message drives the silence timeout in CheckStateAsync.
            dateTimeMsgByRoot[root.Uid] = DateTime.Now;

            var rootConnectState = root.ListCurrentStates.StatesCollection.FirstOrDefault(x => x.State == "CONNECT" && x.IsActive);
            if (rootConnectState is null)
            {
                // Any event from a root that is not marked connected counts as proof of
                // connection.
                await changeMainStates(root, true);
            }

            _logger.LogDebug(SollavexConsts.ALDABEX_LOG_ID, "ParseEvent");
            // A SensorId of "0" addresses the root itself. Otherwise the child must match both
            // sensor_id and repeater_id.
            var device = msg.SensorId == "0" ? root : root.GetChildren().FirstOrDefault(x =>
            x.Settings.Get("sensor_id", "") == msg.SensorId && x.Settings.Get("repeater_id", "") == msg.RepeaterId);

            if (device is null)
            {
                _logger.LogDebug(SollavexConsts.ALDABEX_LOG_ID, $"Device not found {ev.Device}");
                return;
            }

            // The first event from a device replaces its active UNKNOWN state with OK.
            foreach (var item in device.ListCurrentStates.StatesCollection.Where(x => x.State.Contains("UNKNOWN") && x.IsActive))
            {
                device.ListCurrentStates.Update(device.CreateState(item.State, Localizer[item.State.ToLower()], false));
                device.ListCurrentStates.Update(device.CreateState("OK", Localizer["OK".ToLower()], true));
                await root.DataBus.Write(device.ListCurrentStates);
            }

            if (root.Settings.Get("param_clear_states", false) && root.Uid != device.Uid)
            {
                await root.DataBus.Write(root.CreateEvent(ev.Event, Localizer[ev.Event.ToLower()], $"{Localizer[ev.Event.ToLower()]}"));
                await root.DataBus.Write(root.ListCurrentStates);
            }

            // The battery level is folded into the state name, so a Value of "3" yields BATTSTAT3.
            // Earlier BATTSTAT states are turned off first, which leaves a single active level.
            if (ev.Event == "BATTSTAT")
            {
                await root.DataBus.Write(device.CreateEvent("BATTSTAT" + ev.Value, Localizer[("BATTSTAT" + ev.Value).ToLower()], $"{Localizer[ev.Event.ToLower()]} : {ev.Value}"));
                foreach (var item in device.ListCurrentStates.StatesCollection.Where(x => x.State.Contains("BATTSTAT")))
                {
                    device.ListCurrentStates.Update(device.CreateState(item.State, Localizer[item.State.ToLower()], false));
                }
                device.ListCurrentStates.Update(device.CreateState("BATTSTAT" + ev.Value, Localizer[("BATTSTAT" + ev.Value).ToLower()], true));
                await root.DataBus.Write(device.ListCurrentStates);
            }

            // A Released value only deactivates the state when param_clear_states is set. Without
            // it, the state stays active until a RESET_STATES action.
            if (ev.Value == "Released")
            {
                await root.DataBus.Write(device.CreateEvent(ev.Event, Localizer[ev.Event.ToLower()], $"{Localizer[ev.Event.ToLower()]} : Released"));
                if (root.Settings.Get("param_clear_states", false))
                {
                    device.ListCurrentStates.Update(device.CreateState(ev.Event, Localizer[ev.Event.ToLower()], false));
                    await root.DataBus.Write(device.ListCurrentStates);
                }
            }

            // A Detected value activates a state named after the event, such as an alarm, and
            // saveStates then turns OK off when that state is active alongside it.
            if (ev.Value == "Detected")
            {
                await root.DataBus.Write(device.CreateEvent(ev.Event, Localizer[ev.Event.ToLower()], $"{Localizer[ev.Event.ToLower()]} : Detected"));
                device.ListCurrentStates.Update(device.CreateState(ev.Event, Localizer[ev.Event.ToLower()], true));
                await root.DataBus.Write(device.ListCurrentStates);
            }
            await saveStates(root, device, ctoken);
            return;
        }

        /// <summary>
        /// Keeps OK consistent with the other states. Battery states are ignored, OK is switched
        /// off when at least one other state is active next to it, and OK is switched on when
        /// nothing is active. For example, active {OK, ALARM} becomes {ALARM}, and an empty set
        /// becomes {OK}.
        /// </summary>
        private async Task saveStates(RootNode<Transport> root, IUnit device, CancellationToken ctoken)
        {
            List<IState> states = device.ListCurrentStates.StatesCollection.ToList();

            var activeStates = device.ListCurrentStates.StatesCollection.Where(x => x.IsActive && !x.State.Contains("BATTSTAT"));
            if (activeStates.Count() >= 2)
            {
                if (activeStates.Select(x => x.State).Contains("OK"))
                {
                    device.ListCurrentStates.Update(device.CreateState("OK", Localizer["OK".ToLower()], false));
                }
            }

            if (activeStates.Count() == 0)
            {
                device.ListCurrentStates.Update(device.CreateState("OK", Localizer["OK".ToLower()], true));
            }
            await root.DataBus.Write(device.ListCurrentStates);
            // Only active state names are stored, and PostInitialize reads them back as a JSON
            // list.
            await _context.UpdateSollavexStates(device.Uid, System.Text.Json.JsonSerializer.Serialize(device.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => x.State)), ctoken);
        }

        /// <summary>
        /// Does nothing when CONNECT already matches the requested value. Otherwise it sets CONNECT
        /// and DISCONNECT to opposite values and publishes them, so repeated calls produce no
        /// duplicate bus writes.
        /// </summary>
        private async Task changeMainStates(RootNode<Transport> root, bool setConnect)
        {
            var connectState = root.ListCurrentStates.StatesCollection.Where(x => x.State == "CONNECT" && x.IsActive == setConnect);
            if (connectState.Any())
                return;
            _logger.LogDebug(SollavexConsts.ALDABEX_LOG_ID, $"State changed {root.Name}");
            root.ListCurrentStates.Update(root.CreateState("DISCONNECT", Localizer["DISCONNECT".ToLower()], !setConnect));
            root.ListCurrentStates.Update(root.CreateState("CONNECT", Localizer["CONNECT".ToLower()], setConnect));
            await root.DataBus.Write(root.ListCurrentStates);
        }

        public async Task CheckStateAsync(RootNode<Transport> root, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                // Without remote ping, the root counts as lost once no event has arrived for
                // ping_time minutes, 20 when unset, and only while DISCONNECT is not already
                // active. A root that has never sent an event compares against the default
                // DateTime, so it times out on the first check.
                if (!root.Settings.Get<bool>("param_remote_ping", false))
                {
                    var connectState = root.ListCurrentStates.StatesCollection.FirstOrDefault(x => x.State == "DISCONNECT" && x.IsActive);
                    if (connectState is null && (DateTime.Now - (dateTimeMsgByRoot.TryGetValue(root.Uid, out var lastMsg) ? lastMsg : default)) > new TimeSpan(0, root.Settings.Get("ping_time", 20), 0))
                    {
                        await changeMainStates(root, false);
                    }
                }
                else
                {
                    // With remote ping, each round pings client_ip and sets the connection state
                    // from the result.
                    var result = await PingWithResponse(root.Settings.Get("ping_time", 15), root.Settings.Get("client_ip", "1.1.1.1"));
                    if (!result)
                    {
                        await changeMainStates(root, false);
                    }
                    else
                    {
                        await changeMainStates(root, true);
                    }
                }
                // Checks every 10 seconds. Cancelling the token ends the delay with an exception,
                // which stops the loop.
                await Task.Delay(new TimeSpan(0, 0, 10), token);
            }
        }

        /// <summary>
        /// Returns true only for an IPStatus.Success reply. A PingException or any other status is
        /// logged at debug level and gives false.
        /// </summary>
        private async ValueTask<bool> PingWithResponse(int timeout, string ip)
        {
            bool result = false;
            using (Ping p = new Ping())
            {
                PingReply rep;
                try
                {
                    rep = await p.SendPingAsync(ip, 15000);
                }
                catch (PingException e)
                {
                    _logger.LogDebug(SollavexConsts.ALDABEX_LOG_ID, $"Failed ping {ip} : {e.Message}");
                    return false;
                }
                if (rep.Status == IPStatus.Success)
                {
                    result = true;
                }
                else
                {
                    _logger.LogDebug(SollavexConsts.ALDABEX_LOG_ID, $"Failed ping {ip} : {rep.Status}");
                }
            }
            return result;
        }
    }
}
