/*
 * Connects to an alarm panel over IP, keeps the units of a configured tree in step with the panel,
 * and forwards the panel's event log and command results to the data bus. Start launches a
 * background loop that (re)connects, reads the module and panel versions, keeps the panel clock
 * close to server time, reads new log entries, then asks which status commands changed and turns
 * their bit changes into per-unit states and events. ExecuteCommand, ReadConfiguration and
 * UpdateChildSettings share one transport with that loop, and a one-slot semaphore keeps their
 * exchanges from interleaving. Nested Child classes mirror the configured units and hold, for each
 * one, the last bits seen per command, the last state string sent and the pending state string.
 * SatelEvents and SatelEvent read log records back from the newest to the last one already sent,
 * decode their bit fields and map them to a unit before they are written. Dispose cancels the
 * loop, and DisposeAsync also waits for it to end.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.satel2.module.api.transport;
using dralaria.driver.satel2.module.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.driver.satel2.module.units;
using Microsoft.Extensions.Configuration;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.poco;

namespace dralaria.driver.satel2.module.api
{
    /// <summary>
    /// Runs the panel session for one root node: its settings are read once in the constructor, and
    /// its runtime state lives in the fields below, shared by the loop and the public entry points.
    /// </summary>
    internal class Satel2Api : ISatel2Api
    {
        
        /// <summary>
        /// Replaced on each new connection once the module version has been read; its IsVersion2
        /// flag picks packet formats and answer lengths for every later request.
        /// </summary>
        private Module_INTRS_ETHM CommunicationModule { set; get; }

        /// <summary>
        /// Built after each connection and filled by Init; supplies the zone count for the
        /// configuration scan, the panel type for event mapping, the panel clock, and the
        /// per-command SummOfStates flags used for alarm state.
        /// </summary>
        private Panel PanelModule { set; get; }

        /// <summary>
        /// Flat list of every configured unit, built once in the constructor; groups and zones
        /// appear right after their owning object, linked by ParentUid.
        /// </summary>
        private readonly List<Child> _children = new();

        /// <summary>
        /// When true, the next state poll treats every command bit as set and pushes every child's
        /// state; it starts true and is cleared after one poll that got an answer.
        /// </summary>
        private bool ReadAllAfterConnection { get; set; }

        /// <summary>
        /// Read from settings; when true, a lost link pushes LOST to all children and forces a full
        /// resend after reconnection.
        /// </summary>
        private bool InheritLost { get; set; }

        /// <summary>
        /// When false, the alarm and alarm-memory flags of the panel state are not recomputed, and
        /// a poll that does not ask for a fresh panel read skips the panel state update entirely.
        /// </summary>
        private bool InheritAlarm { get; set; }

        /// <summary>
        /// When true, arming or disarming a group also adds or removes ARM on the zones beneath it.
        /// </summary>
        private bool InheritArm { get; set; }

        /// <summary>
        /// Set true in the constructor; when false, generateEvent drops events for zones and
        /// groups.
        /// </summary>
        private bool EmulateZoneViolationEvent { get; set; }

        /// <summary>
        /// Set true in the constructor; when false, generateEvent drops events for relays.
        /// </summary>
        private bool EmulateOutputEvent { get; set; }

        /// <summary>
        /// Panel password read from settings; its bytes open the data of every command sent by
        /// executeCommand.
        /// </summary>
        private string Password { get; set; }

        /// <summary>
        /// Period value packed as two bytes into the first-code command.
        /// </summary>
        private int FirstCodePeriod { get; set; }

        /// <summary>
        /// When true, the configuration scan reuses the names already held by children instead of
        /// the names the panel returns.
        /// </summary>
        private bool UpdateWithoutNames { get; set; }

        /// <summary>
        /// Passed to the IP transport as its repetition count.
        /// </summary>
        private const int MAX_REPETITION = 3;

        /// <summary>
        /// Largest clock difference, in seconds, that synchroTimeInPanel accepts before it sets the
        /// panel clock.
        /// </summary>
        private const int TIME_HESTERESIS = 3;

        /// <summary>
        /// Command byte of the request whose answer is a bitmap flagging which status commands have
        /// new data.
        /// </summary>
        private const byte CMD_NEW_DATA = 0x7F;

        /// <summary>
        /// Root of the configured tree; it supplies settings, the data bus and the Uid and name
        /// used for panel-level events.
        /// </summary>
        private readonly RootNode<ISatel2Api> _root;

        private readonly IStringLocalizer _localizer;

        private readonly IFactory _factory;

        private readonly ILogger _logger;

        /// <summary>
        /// The root's children followed by the root itself.
        /// </summary>
        private readonly List<primitives.poco.interfaces.IUnit> _units;
        
        /// <summary>
        /// Reads new log entries from the panel over this instance's transport.
        /// </summary>
        private readonly SatelEvents _events;

        /// <summary>
        /// Link, trouble, service and alarm flags of the panel unit; SendNewState pushes them to
        /// the bus.
        /// </summary>
        private readonly SatelState _state;

        /// <summary>
        /// Single slot: only one of the poll loop, a command, a configuration scan or a settings
        /// update talks to the panel at a time.
        /// </summary>
        private readonly SemaphoreSlim _semaphore;

        /// <summary>
        /// Set once by Dispose; checkDisposed rejects public calls after that.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// Linked to the token given to Start; cancelling it ends the loop.
        /// </summary>
        private CancellationTokenSource _runCts;

        private Task _runTask;

        /// <summary>
        /// Null until createTransport finds an IP address in settings; stopTransport sets it back
        /// to null.
        /// </summary>
        private Transport _transport;


        /// <summary>
        /// Builds the flat child list from the root's direct children; any child type not listed
        /// below makes the constructor throw, so the tree must hold only these types.
        /// </summary>
        public Satel2Api(RootNode<ISatel2Api> root, IStringLocalizer localizer, IFactory factory, ILogger logger)
        {
            _root = root;
            // Copies the root's children and then appends the root itself.
            _units = new List<primitives.poco.interfaces.IUnit>(_root.GetChildren().Append(_root));

            _factory = factory;
            _localizer = localizer;
            // Proto gets the localizer here, before any of its text lookups are used.
            Proto.Init(_localizer);
            _logger = logger;

            _semaphore = new SemaphoreSlim(1, 1);

            _events = new SatelEvents(this, _logger, _localizer);
            _state = new SatelState(_root, _factory, _localizer);

            // Starts true so the first successful poll sends every state, whether or not its bit
            // is set.
            ReadAllAfterConnection = true;
            // Each Get supplies a default that is used when the setting is absent.
            InheritLost = _root.Settings.Get("inherit_lost", true);
            InheritAlarm = _root.Settings.Get("inherit_alarm", true);
            InheritArm = _root.Settings.Get("inherit_arm", true);
            EmulateZoneViolationEvent = true;
            EmulateOutputEvent = true;
            Password = _root.Settings.Get("password", string.Empty);
            FirstCodePeriod = _root.Settings.Get("1st_code_period", 0);
            UpdateWithoutNames = _root.Settings.Get<bool>("without_names");

            // Only objects have nested units: their children are built as groups and their
            // grandchildren as zones.
            foreach (var i in _root.GetChildren())
            {
                switch (i.InternalType)
                {
                    case "SATEL2_DOOR":
                        _children.Add(new ChildDoor(i, _root.Uid));
                        break;
                    case "SATEL2_EXPANDER":
                        _children.Add(new ChildExpander(i, _root.Uid));
                        break;
                    case "SATEL2_LCD":
                        _children.Add(new ChildLCD(i, _root.Uid));
                        break;
                    case "SATEL2_OBJECT":
                        _children.Add(new ChildSObject(i, _root.Uid));
                        // Groups take the object's Uid as ParentUid, and zones take the group's
                        // Uid, which EmulateZonesArm relies on.
                        foreach (var j in i.GetChildren())
                        {
                            _children.Add(new ChildGroup(j, i.Uid));
                            foreach (var k in j.GetChildren())
                            {
                                _children.Add(new ChildZone(k, j.Uid));
                                
                            }
                        }
                        break;
                    case "SATEL2_RELAY":
                        _children.Add(new ChildOutput(i, _root.Uid));
                        break;
                    default:
                        // An unknown type aborts construction, so one misconfigured child stops
                        // the whole driver.
                        throw new InvalidOperationException("Unknown type");
                }
            }                                                           
        }

        /// <summary>
        /// Cancels and disposes the loop's token source; the flag makes a second call a no-op.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed) { return; }
            _isDisposed = true;
            _runCts.Cancel();
            _runCts.Dispose();
        }

        /// <summary>
        /// Calls Dispose, then waits until the loop task has finished, with nothing running if
        /// Start was never called.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (_isDisposed) { return; }
            Dispose();
            // WhenAny over the single task waits for it to finish but does not rethrow the
            // cancellation or error it ended with.
            await Task.WhenAny(_runTask ?? Task.CompletedTask);
            _logger.LogDebug("Stopped");
        }

        /// <summary>
        /// Public entry for a unit action; holds the semaphore for the whole exchange so it cannot
        /// overlap a poll pass.
        /// </summary>
        public async ValueTask<IMessage> ExecuteCommand(
            primitives.poco.interfaces.IUnit unit,
            primitives.poco.interfaces.messages.IAction action,
            CancellationToken token)
        {
            checkDisposed();
            token.ThrowIfCancellationRequested();
            await _semaphore.WaitAsync(token);
            try
            {
                return await executeCommand(unit, action, token);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Turns a unit action into a panel packet made of the password bytes followed by
        /// unit-specific data, sends it through doReact, and answers with the resulting event. It
        /// returns null when no command or child is found.
        /// </summary>
        private async ValueTask<IMessage> executeCommand(
            primitives.poco.interfaces.IUnit unit,
            primitives.poco.interfaces.messages.IAction action,
            CancellationToken token)
        {
            // A Link of null means the link state is not known yet, so the action is refused the
            // same way as when the link is down, with a CMD_FAIL event on the root.
            if (_state.Link == null || _state.Link == false)
            {
                return await sendEvent(_root, "CMD_FAIL", $"{unit.Name} {action.Id}", token);
            } 
            // The command is chosen by the pair of the unit's internal type and the action id;
            // pairs that are not listed end at the log line below.
            if (Proto.Inst.TryGetCommandForReacts(new Tuple<string, string>(unit.InternalType, action.Id), out Proto.Commands cmd))
            {
                List<byte> bits = Proto.Inst.GetPassAsList(Password);
                // The expected answer length minus 8 gives the number of bytes the child fills
                // after the password. The module version changes that length.
                var cmdLength = Proto.Inst.GetAnswerLength(cmd, CommunicationModule.IsVersion2.Value) - 8;

                // Panel-level actions carry only the password, plus the current time when the
                // clock is being set.
                if (unit.InternalType == "SATEL2")
                {
                    if (action.Id == "SET_CLOCK")
                    {
                        bits.AddRange(Proto.Inst.GetTimeAsList());
                    }
                    return await doReact(cmd, bits, unit, action.Id, token);
                }

                // The child must match both the Uid and the type; a Uid with another type does not
                // count.
                Child child = _children.Where(i => i.Uid == unit.Uid && i.Type() == unit.InternalType).FirstOrDefault();
                if(child != null)
                {
                    // The first-code command has a bitmap 3 bytes shorter, followed by the period
                    // in low-then-high byte order and one action byte. For example, a period of
                    // 300 (0x012C) adds 0x2C and then 0x01.
                    if (cmd == Proto.Commands.CMD_Enter_1st_code)
                    {
                        bits.AddRange(child.GetCommandData(cmdLength - 3));
                        bits.AddRange(new List<byte> { (byte)(FirstCodePeriod), (byte)((FirstCodePeriod >> 8) & 0xFF) });
                        bits.Add(Proto.Inst.Get1stCodeAction(action.Id));
                    }
                    else if(cmdLength > 0)
                    {
                        bits.AddRange(child.GetCommandData(cmdLength));
                    }
                    return await doReact(cmd, bits, unit, action.Id, token);
                }
                else
                {
                    _logger.LogInformation($"Cannot find child. Uid: {unit.Uid}");
                    return await ValueTask.FromResult<IMessage>(null);
                }                
            }
            _logger.LogInformation("Command for action {0} was not found.", action.Id);
            return await ValueTask.FromResult<IMessage>(null);
        }

        /// <summary>
        /// Raises an event on a unit with no description; the localizer key is
        /// EVENT_&lt;type&gt;_&lt;action&gt;, used in its original case, and an empty friendly name
        /// is used when no localization is found.
        /// </summary>
        private async ValueTask<IEvent> sendEvent(BaseUnit unit, string action, CancellationToken token)
        {
            var friendlyName = _localizer?[$"EVENT_{unit.InternalType}_{action}"]?.Value ?? string.Empty;
            var e = _factory.CreateEvent(action, friendlyName, unit.Uid, string.Empty, unit.Name);
            await _root.DataBus.Write(e, token);
            return e;
        }

        /// <summary>
        /// Same as the overload above for a unit known only by its type, Uid and name, as held by a
        /// Child.
        /// </summary>
        private async ValueTask<IEvent> sendEvent(string internalType, string uid, string unitName, string action, CancellationToken token)
        {
            var friendlyName = _localizer?[$"EVENT_{internalType}_{action}"]?.Value ?? string.Empty;
            var e = _factory.CreateEvent(action, friendlyName, uid, string.Empty, unitName);
            await _root.DataBus.Write(e, token);
            return e;
        }

        /// <summary>
        /// Starts the poll loop only on the first call; later calls log and return. The loop runs
        /// on its own and is not awaited here.
        /// </summary>
        public ValueTask Start(CancellationToken token)
        {
            checkDisposed();
            _logger.LogDebug($"Started");
            if (_runCts == null)
            {
                // Linked to the caller's token, so cancelling either that token or the source in
                // Dispose stops the loop.
                _runCts = CancellationTokenSource.CreateLinkedTokenSource(token);
                _runTask = runAsync(_runCts.Token);
            }
            return ValueTask.CompletedTask;
        }

        /// <summary>
        /// Copies a renamed unit's name into its Child, so later events and configuration scans use
        /// it; the lookup is by Uid only and the first match wins.
        /// </summary>
        public async Task UpdateChildSettings(
            primitives.poco.interfaces.IUnit node,
            CancellationToken token)
        {
            checkDisposed();
            await _semaphore.WaitAsync(token);
            try
            {
                var c = _children.Find(ch => ch.Uid == node.Uid);                
                if(c != null)
                {
                    c.Name = node.Name;
                }
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Scans the panel for object, group, zone, output, expander and keypad names and functions
        /// and returns them as a Config. It holds the semaphore for the whole scan, so the poll
        /// loop pauses meanwhile. SYNC_HARDWARE events report progress through each section. Any
        /// exception sends SYNC_ERROR and returns null.
        /// </summary>
        public async ValueTask<Config> ReadConfiguration(CancellationToken token)
        {
            checkDisposed();
            token.ThrowIfCancellationRequested();
            await _semaphore.WaitAsync(token);
            // Every read in the scan uses this command, so it is also the one named in the error
            // log.
            Proto.Commands cmd = Proto.Commands.CMD_Read_device_name;
            try
            {
                var config = new Config();
                await sendEvent(_root, "SYNC_HARDWARE", Functions.Localize(_localizer, "START"), token);
                await sendEvent(_root, "SYNC_HARDWARE", Functions.Localize(_localizer, "SYNC_OBJECT"), token);

                // result for SOH[0xEE]DLE[1][0]DLE[3][P:A][0]F:[F][0]P[D]DLE[2]ETXCSCSDLE[13] 
                for (ushort i = 1; i <= 8; i++)
                {
                    var c = await GetAChild(ChildType.Object, i, "SATEL2_OBJECT", token);
                    if (c != null)
                    {
                        config.AddObject(c.Number, c.Name);
                    }
                }
                await sendEvent(_root, "SYNC_HARDWARE", Functions.Localize(_localizer, "SYNC_GROUP"), token);
                // The panel is asked for 32 groups.
                for (ushort i = 1; i <= 32; i++)
                {
                    var c = await GetAChild(ChildType.Group, i, "SATEL2_GROUP", token);
                    if (c != null)
                    {
                        _logger.LogInformation(c.Log(_localizer, Proto.Inst.GetGroupTypeText(c.Function)));
                        // A group with no parent object is reported and placed under object 1, so
                        // that the Config never holds an orphan group.
                        if (c.Parent == 0)
                        {
                            c.Parent = 1;
                            await sendEvent(_root, "SYNC_HARDWARE", $"{String.Format(Functions.Localize(_localizer, "GroupNotAssignedToObjeckt"), c.Number, c.Name)}", token);
                        }
                        config.AddGroup(c.Number, new Tuple<string, byte, string>(c.Name, c.Parent, Proto.Inst.GetGroupTypeText(c.Function)));
                    }
                }

                await sendEvent(_root, "SYNC_HARDWARE", Functions.Localize(_localizer, "SYNC_ZONE"), token);
                // Zones run from 1 up to the panel's own zone count.
                for (ushort i = 1; i <= PanelModule.MaxZones; i++)
                {
                    var c = await GetAChild(ChildType.Zone, i, "SATEL2_ZONE", token);
                    if (c != null)
                    {                        
                        _logger.LogInformation(c.Log(_localizer, Proto.Inst.GetZoneReactText(c.Function)));
                        string icon = "satel2_pir";
                        // Zone function 37 gets the satel2_firemcp icon, other functions from 32
                        // to 40 get satel2_firedet, and all the rest keep satel2_pir.
                        if(c.Function == 37)
                        {
                            icon = "satel2_firemcp";
                        }
                        else if(c.Function >= 32 && c.Function <= 40)
                        {
                            icon = "satel2_firedet";
                        }                        
                        config.AddZone(c.Number, new Tuple<string, byte, string, string>(c.Name,c.Parent, Proto.Inst.GetZoneReactText(c.Function), icon));
                    }
                }
                await sendEvent(_root, "SYNC_HARDWARE", Functions.Localize(_localizer, "SYNC_OUTPUT"), token);
                // Outputs are read over the same range as zones.
                for (ushort i = 1; i <= PanelModule.MaxZones; i++)
                {
                    var c = await GetAChild(ChildType.Output, i, "SATEL2_RELAY", token);
                    if (c != null)
                    {                        
                        _logger.LogInformation(c.Log(_localizer, Proto.Inst.GetOutputTypeText(c.Function)));
                        // Outputs whose function is 0 are logged but left out of the Config.
                        if (c.Function != 0)
                        {
                            string icon = c.Function == 101 ? "satel2_relay10" : "satel2_relay";
                            config.AddOutput(c.Number, new Tuple<string, string, string>(c.Name, Proto.Inst.GetOutputTypeText(c.Function), icon));
                        }
                    }
                }
                await sendEvent(_root, "SYNC_HARDWARE", Functions.Localize(_localizer, "SYNC_EXPANDER"), token);
                ushort addr = 0;
                // Expander addresses run from 129 to 192.
                for (ushort i = 129; i <= 192; i++)
                {
                    var c = await GetAChild(ChildType.Expander_LCD, i, "SATEL2_EXPANDER", token);
                    if (c != null)
                    {
                        _logger.LogInformation(c.Log(_localizer, Proto.Inst.GetExpanderTypeText(c.Function)));
                        // Expanders whose function is 0 are logged but left out of the Config.
                        if (c.Function != 0)
                        {
                            config.AddExpander(c.Number, new Tuple<string, string, string>(c.Name, Proto.Inst.GetExpanderTypeText(c.Function), "satel2_exp"));
                            // Expanders with function 8 to 11 or 19 also add a door; for example,
                            // an expander at address 130 adds door 2.
                            if (c.Function >= 8 && c.Function <= 11 || c.Function == 19)
                            {
                                // Doors are numbered from 1 by their expander's place after address 128.
                                config.AddDoor((ushort)(c.Number - 128), new Tuple<string, string>(c.Name, "satel2_door"));
                            }
                        }
                    }
                    addr++;
                }
                await sendEvent(_root, "SYNC_HARDWARE", Functions.Localize(_localizer, "SYNC_LCD"), token);
                // Keypads are read at addresses 193 to 210, so this loop asks for 18 of them.
                addr = 193;
                for (ushort i = 0; i <= 17; i++)
                {
                    var c = await GetAChild(ChildType.Expander_LCD, addr, "SATEL2_LCD", token);
                    if (c != null)
                    {
                        _logger.LogInformation(c.Log(_localizer, Proto.Inst.GetLCDTypeText(c.Function)));
                        if (c.Function != 0)
                        {
                            config.AddLCD(c.Number, new Tuple<string, string, string>(c.Name, Proto.Inst.GetLCDTypeText(c.Function), "satel2_lcd"));
                        }
                    }
                    addr++;
                }
                await sendEvent(_root, "SYNC_HARDWARE", Functions.Localize(_localizer, "STOP"), token);
                return config;
            }
            catch (Exception e)
            {
                _logger.LogError(e, $"Error in function 'ReadConfiguration' for command {cmd} (0x{cmd:X});");
                await sendEvent(_root, "SYNC_HARDWARE", Functions.Localize(_localizer, "SYNC_ERROR"), token);
                return await Task.FromResult<Config>(null);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Reads one device's name record. It returns null when the panel answers with a result
        /// code or does not answer. Otherwise it returns the name, the function byte and, when
        /// present, the parent number.
        /// </summary>
        private async Task<PanelChild> GetAChild(ChildType type, ushort number, string typeName, CancellationToken token)
        {
            var pc = new PanelChild(type, number);
            // The number is sent in a single byte, so number 256 goes out as 0.
            var packet = new SatelPacket(Proto.Commands.CMD_Read_device_name, new List<byte> { (byte)pc.Type, (number == 256) ? (byte)0 : (byte)pc.Number });

            var response = await _transport.DoCommandAsync(packet, token);
            var text = "[" + pc.Type.ToString() + ":" + pc.Number.ToString() + "] ";

            if (response != null)
            {                
                // A CMD_Result answer means the panel refused the read; its first byte is logged
                // as an answer code and no child is returned.
                if (response.Command == Proto.Commands.CMD_Result)
                {  
                    _logger.LogInformation(text + Proto.Inst.GetTextOfAnswer((Proto.AnswerCodes)response.Data[0]));
                    return await Task.FromResult<PanelChild>(null);
                }
                else
                {
                    if (UpdateWithoutNames)
                    {
                        // Children store keypad and expander numbers as the panel address, and
                        // other types one below the panel's number, so zone 5 is found as Number
                        // 4.
                        var ch = _children.Find(ch => ch.Type() == typeName && ch.Number == ((typeName == "SATEL2_LCD" || typeName == "SATEL2_EXPANDER") ? number : number-1));
                        if (ch != null)
                        {
                            pc.Name = ch.Name;
                        }
                    }
                    if (String.IsNullOrEmpty(pc.Name))
                    {
                        // Bytes 3 to 18 of the answer hold the 16-byte name.
                        pc.Name = Proto.Inst.GetDataAsString(response.Data.GetRange(3, 16));
                    }
                    
                    pc.Function = response.Data[2];
                    // Only a 20-byte answer carries a parent in its last byte.
                    if (response.Data.Count == 20)
                    {
                        pc.Parent = response.Data[19];
                        if (pc.Type == ChildType.Group)
                        {
                            // When the module is not version 2, group parents are raised by one.
                            if (!CommunicationModule.IsVersion2.Value)
                            {
                                pc.Parent++;
                            }
                        }
                    }
                    return pc;

                }    
            }
            _logger.LogDebug("No answer for command: {cmd} (0x{cmd:X})");
            return await Task.FromResult<PanelChild>(null);

        }

        /// <summary>
        /// Background loop: each pass takes the semaphore, makes sure a transport exists and is
        /// connected, reads the module and panel data after each new connection, then checks the
        /// clock, the log and the states. The semaphore is released in finally, so every continue
        /// below frees it before the next pass.
        /// </summary>
        private async Task runAsync(CancellationToken token)
        {
            // Delay between passes in milliseconds, 1 by default.
            int delay = _root.Settings.Get("_process_delay", 1);
            // Counts passes modulo 10; the clock check runs only when it is zero.
            byte skipConfigCounter = 0;
            while (!token.IsCancellationRequested)
            {
                await _semaphore.WaitAsync(token);
                try
                {
                    await Task.Delay(delay, token); // базовая задержка, срабатывание каждые X мс
                    if (_transport == null)
                    {
                        // With no usable IP address in settings there is no transport, so each
                        // pass only reports the link as lost.
                        if (!createTransport())
                        {
                            await updatePanelLostCommunicationState(token);
                            continue;
                        }
                    }                    
                    if (!_transport.Connected)
                    {
                        // A transport that fails to connect is kept, and the connection is tried
                        // again on the next pass after the pause below.
                        await _transport.Connect(token);
                        if (_transport.Connected)
                        {
                            // A new connection gets a fresh module object; the version read below
                            // must succeed before any panel request uses IsVersion2.
                            CommunicationModule = new Module_INTRS_ETHM();

                            if (await CommunicationModule.ReadIntrsEthmModuleVersion(_transport, token))
                            {
                                _logger.LogInformation("Connected to the panel.");
                                _logger.LogInformation(CommunicationModule.Serve32 ? $"Communication interface v{CommunicationModule.Version} module. The module is serving 32-bits data."
                                                                                   : $"Interface v{CommunicationModule.Version} module. The module is not fully compatible with new panels.");
                                _logger.LogInformation($"Communication module is serving Bit1: {CommunicationModule.ServeBit1}");
                            }
                            else
                            {
                                _logger.LogDebug("Connected, but failed to read the version of the communication interface!");
                                _state.Link = false;
                                await _state.SendNewState(token);
                                continue;
                            }
                                     
                            // The panel object is also replaced on each connection; if Init leaves
                            // DataOk false, the link is marked down and the next pass starts over.
                            PanelModule = new Panel(_transport, _logger, _localizer);
                            await PanelModule.Init(token);
                            if (PanelModule.DataOk)
                            {                                  
                                // Passing true makes the panel state be read from the panel right
                                // away, so link, trouble and service are current before polling
                                // starts.
                                await UpdatePanelState(true, token);
                                _logger.LogInformation(PanelModule.Type.ToString() + " v" + PanelModule.Version);                                    
                                await sendEvent(_root, "TYPE_OBJ", PanelModule.TypeAsString, token);
                            }                               
                            else
                            {
                                _state.Link = false;
                                await _state.SendNewState(token);
                                _logger.LogDebug(Functions.Localize(_localizer, "ReadingVersionErr"));
                                continue;
                            }

                        }
                        else
                        {
                            await updatePanelLostCommunicationState(token);
                            // Waits two seconds before the next connection attempt.
                            await Task.Delay(2000);
                            continue;
                        }
                    }

                    if (skipConfigCounter == 0) //to save resources, sending of configuration is skipped per N times
                    { 
                        await synchroTimeInPanel(token);
                    }
                    // For example, a counter at 9 goes back to 0, so the clock is checked on one
                    // pass in ten.
                    skipConfigCounter = (byte)((skipConfigCounter + 1) % 10);
                    
                    // Log entries are read before the status bits on each pass.
                    await checkNewEvents(token);
                    await checkNewStates(token);                    
                }
                catch (Exception ex) //при остановке драйвера передается TaskCanceledException
                {
                    // Only cancellation ends the loop: it closes the transport and rethrows. Any
                    // other error is logged and the loop carries on with the next pass.
                    if (token.IsCancellationRequested)
                    {
                        stopTransport();
                        throw;
                    }
                    else
                    {
                        _logger.LogInformation("Ex: " + ex.ToString());
                    }
                }
                finally
                {
                    _semaphore.Release();
                };
            }
        }

        /// <summary>
        /// Asks the panel which status commands have new data and reads each flagged one. It then
        /// pushes every child whose state string changed and recomputes the panel state. No answer
        /// marks the link as down.
        /// </summary>
        private async Task checkNewStates(CancellationToken token)
        {
            // Snapshot taken before the request, so a full read that started stays in force for
            // this whole pass.
            bool onceReadAll = ReadAllAfterConnection;
            var request = new SatelPacket((Proto.Commands)CMD_NEW_DATA, CommunicationModule.IsVersion2.Value);
            
            var response = await _transport.DoCommandAsync(request, token);
            if (response != null)
            {
                // Bit i of the answer stands for command number i, which is why the loop casts the
                // index to a command.
                List<bool> bits = response.GetDataAsCommandsBits();
                for (byte cmd = 0; cmd < bits.Count; cmd++)
                {
                    if (bits[cmd] || onceReadAll)
                    {
                        await UpdateChildsState((Proto.Commands)cmd, token);                                            
                    }
                }
                foreach (var ch in _children)
                {                    
                    // This call also records the new state as sent, so it has to run once per
                    // child on each pass, before the sends below.
                    if (ch.NeedsStateUpdateInIntellect(onceReadAll))
                    {                                                
                        // After the call above PrevState holds the new value, so this test fires
                        // when the child has just returned to its normal state; that return is
                        // raised as an event named after the normal state.
                        if(ch.PrevState == ch.Normal() && ch.Type() != "SATEL2_OUTPUT" && ch.Type() != "SATEL2_DOOR")
                        {                            
                            await generateEvent(ch, ch.Normal(), token);
                        }
                        if (ch.NewState != null)
                        {
                            // NewState holds state names joined by '|', and they are resolved
                            // against the child's allowed list before being sent.
                            var list = ch.NewState.Split('|').ToList();
                            if (ch.Type() == "SATEL2_ZONE") // If the zone is isolated, the bypass state is not sent!
                            {                                
                                if (list.Contains("ISOLATED") && list.Contains("BYPASS"))
                                {
                                    list.Remove("BYPASS");
                                }
                            }
                            var states = StatesUtils.ResolveStates(_localizer, _factory, ch.Unit, list, string.Empty, ch.States);
                            await StatesUtils.SendStates(_root, ch.Unit, _factory, states, token);
                        }
                    }                    
                }                 
                // bits[26] decides whether the general panel data is read again or only the alarm
                // flags are recomputed from the last data.
                await UpdatePanelState(bits[26], token); // the bit indicating whether general panel information needs to be read
                if (onceReadAll)
                {
                    ReadAllAfterConnection = false;
                }
            }
            else
            {
                _state.Link = false;
                await _state.SendNewState(token);
                _logger.LogInformation("No answer - connection restart.");                
            }
        }

        /// <summary>
        /// Reads one status command and compares each bit with the matching child's stored bit. For
        /// every change it raises the set or clear event, stores the bit and updates the state
        /// string. It also records whether any bit of the command is set, for the panel alarm
        /// flags.
        /// </summary>
        private async Task UpdateChildsState(Proto.Commands cmd, CancellationToken token)
        {
            // The clock and basic status command is skipped here and left to the panel state read.
            if(cmd == Proto.Commands.CMD_RTC_and_basic_status_bits)
            {
                return;
            }
            try
            {
                // Item1 is the child type, Item2 and Item3 are the events for a set or cleared
                // bit, and Item4 is the state name added or removed.
                if (Proto.Inst.TryGetEventsByCommand(cmd, out var tpl))
                {
                    var req_cmd = new SatelPacket(cmd, CommunicationModule.IsVersion2.Value);
                    var response_cmd = await _transport.DoCommandAsync(req_cmd, token);
                    // Commands with no child type are still sent, but their answer is not used.
                    if(tpl.Item1 != null)
                    {
                        if (response_cmd != null)
                        {
                            List<bool> bits = response_cmd.GetDataAsCommandsBits();
                            int summ = 0;
                            for (ushort i = 0; i < bits.Count; i++)
                            {
                                // Bit i maps to the child of this type whose Number is i, so child
                                // numbers are 0-based here.
                                var childToChange = _children.Where(c => c.Number == i && c.Type() == tpl.Item1).FirstOrDefault();
                                if (childToChange != null)
                                {
                                    // PrevStates has 47 slots indexed by command number; only a
                                    // change from the stored bit triggers anything, so a steady
                                    // bit raises one event, not one per poll.
                                    if (childToChange.PrevStates[(byte)cmd] != bits[i])
                                    {
                                        var eventName = bits[i] ? tpl.Item2 : tpl.Item3;
                                        if(eventName != null)
                                        {
                                            await generateEvent(childToChange, eventName, token);
                                        }
                                        childToChange.PrevStates[(byte)cmd] = bits[i];
                                        if (bits[i])
                                        {
                                            childToChange.NewState = Functions.AddState(childToChange.NewState, tpl.Item4);
                                        }
                                        else
                                        {
                                            childToChange.NewState = Functions.RemoveState(childToChange.NewState, tpl.Item4);
                                        }
                                        // Arming is passed on only for the group arming command,
                                        // and only when InheritArm is set.
                                        if (InheritArm && childToChange.Type() == "SATEL2_GROUP" && cmd == Proto.Commands.CMD_armed_partitions_REALLY)
                                        {
                                            EmulateZonesArm(childToChange, bits[i]);
                                        }
                                    }                                                                        
                                }
                                else if (bits[i])
                                {
                                    string msg;
                                    if (tpl.Item1 == "SATEL2_DOOR")
                                    {
                                        msg = Functions.Localize(_localizer, "AddDoorToSatelTree");
                                    }
                                    else
                                    {
                                        msg = Functions.Localize(_localizer, "ReadPanelConfig");
                                    }
                                    await Functions.SendEvent(_root, _localizer, _factory, _root, "SYS_MSG", String.Format(Functions.Localize(_localizer, "NoMonitoredObjectFound_f"), (i+1).ToString(), tpl.Item1, msg), token);
                                }
                                summ += bits[i] ? 1 : 0;
                            }
                            // UpdatePanelState reads entries 19 to 22 of this table for the alarm
                            // flags.
                            PanelModule.SummOfStates[(byte)cmd] = summ > 0 ? true : false;
                        }
                        else
                        {
                            _logger.LogDebug("No answer for command: {0} (0x{0:X})", cmd);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("Error in function 'ReadConfiguration' for command 'UpdateChildsState' (0x{0:X}); Description: {1}", cmd, ex.ToString());
            }
        }

        /// <summary>
        /// Adds or removes ARM on every zone whose parent is this group. While arming, a zone
        /// already marked BYPASS or ISOLATED keeps its state, and a zone with no pending state gets
        /// just ARM.
        /// </summary>
        private void EmulateZonesArm(
            Child group,
            bool armed)
        {
            foreach (var i in _children.Where(i => i.ParentUid == group.Uid && i.Type() == "SATEL2_ZONE"))
            {
                if (armed)
                {
                    if (i.NewState != null)
                    {
                        var list = i.NewState.Split('|');
                        if (!list.Contains("BYPASS") && !list.Contains("ISOLATED"))
                        {
                            i.NewState = Functions.AddState(i.NewState, "ARM");
                        }
                    }
                    else
                    {
                        i.NewState = "ARM";
                    }
                }
                else
                {
                    i.NewState = Functions.RemoveState(i.NewState, "ARM");
                }
            }
        }

        /// <summary>
        /// Raises a state-change event for a child unless the emulation flag for its type is off;
        /// any type not listed below always passes.
        /// </summary>
        private async Task generateEvent(Child child, string sEvent, CancellationToken token)
        {
            var type = child.Type();
            if ((type == "SATEL2_ZONE" || type == "SATEL2_GROUP") && !EmulateZoneViolationEvent)
            {
                return;
            }
            if (type == "SATEL2_RELAY" && !EmulateOutputEvent)
            {
                return;
            }            
            await sendEvent(type, child.Uid, child.Name, sEvent, token);
        }

        /// <summary>
        /// Closes the transport and clears it, so the next loop run builds and connects a new one.
        /// </summary>
        private void stopTransport()
        {
            if (_transport != null)
            {
                _transport.Disconnect();
                _transport = null;
                _logger.LogDebug("Transport stoped.");
            }
        }

        /// <summary>
        /// Like the first overload but with a description, and the localizer key is lowercased
        /// before lookup.
        /// </summary>
        private async ValueTask<IEvent> sendEvent(
            primitives.poco.interfaces.IUnit unit,
            string action,
            string description,
            CancellationToken token)
        {
            var friendlyName = _localizer?[$"EVENT_{unit.InternalType}_{action}".ToLower()]?.Value ?? string.Empty;
            var e = _factory.CreateEvent(action, friendlyName, unit.Uid, description, unit.Name);
            await _root.DataBus.Write(e, token);
            return e;
        }

        private bool createTransport()
        {
            var ip = IPAddress.Parse(_root.Settings.Get("ip", "0.0.0.0"));
            if (ip.ToString() != "0.0.0.0")
            {
                int port = _root.Settings.Get("port_tcp", 0);
                _transport = new IpTransport(ip, port, MAX_REPETITION, _logger);
                return true; 
            }
            return false;
        }

        /// <summary>
        /// Marks the link as down and, when InheritLost is set, marks every child LOST.
        /// ReadAllAfterConnection follows InheritLost, so a full resend after reconnection happens
        /// only when LOST was pushed.
        /// </summary>
        private async Task updatePanelLostCommunicationState(CancellationToken token)
        {
            _state.Link = false;
            await _state.SendNewState(token);
            ReadAllAfterConnection = InheritLost;
            if (InheritLost)
            {
                await SetAllChildsToState("LOST", token);
            }
        }

        /// <summary>
        /// Pushes one state to every child, skipping those whose last sent state is already that
        /// one, so calls repeated during a long outage send nothing new.
        /// </summary>
        private async Task SetAllChildsToState(string state, CancellationToken token)
        {
            foreach (var ch in _children)
            {
                if(ch.PrevState != state)
                {
                    var states = StatesUtils.ResolveStates(_localizer, _factory, ch.Unit, new List<string> { state }, string.Empty, States.PANEL);
                    await StatesUtils.SendStates(_root, ch.Unit, _factory, states, token);
                    ch.PrevState = state;
                }                
            }
        }

        /// <summary>
        /// With readStateFromPanel true it reads fresh panel data first. With false it reuses the
        /// last data, and does nothing at all when InheritAlarm is off. In every other case it
        /// rebuilds link, trouble, service and, when enabled, the alarm flags, then sends the panel
        /// state.
        /// </summary>
        private async Task UpdatePanelState(bool readStateFromPanel, CancellationToken token)
        {

            if (readStateFromPanel)
            {
                await PanelModule.ReadPanelState(_transport, token);
            }
            else if (!InheritAlarm)
            {
                return;
            }

            if (PanelModule.DataOk)
            {
                _state.Link = true;
                _state.Trouble= PanelModule.TroublesInTheSystem;
                _state.Service = PanelModule.ServiceMode;
                if (InheritAlarm)
                {
                    // Alarm is on if any unit reported a set bit for command 19 or 20 in
                    // UpdateChildsState, and alarm memory likewise for 21 or 22.
                    _state.Alarm = PanelModule.SummOfStates[19] || PanelModule.SummOfStates[20];
                    _state.AlarmMem = PanelModule.SummOfStates[21] || PanelModule.SummOfStates[22];
                        
                }
            }
            else
            {
                _state.Link = false;
                _logger.LogError("Error reading the states of panel.");
            }
            await _state.SendNewState(token);
        }

        /// <summary>
        /// Runs only when a password is configured. If the panel clock can be read and differs from
        /// server local time by more than TIME_HESTERESIS seconds, the clock is set. For example, a
        /// 5 s gap is above 3, so the clock is set.
        /// </summary>
        private async Task synchroTimeInPanel(CancellationToken token)
        {
            if (!String.IsNullOrEmpty(_root.Settings.Get<string>("password")))
            {
                var serverTime = DateTime.Now;
                if (await PanelModule.ReadTime(_transport, token))
                {
                    _logger.LogDebug("Panel time: {0} ({1}s)", PanelModule.Time.ToString("yyyy-MM-dd HH:mm:ss"), (serverTime - PanelModule.Time).TotalSeconds);
                    if (Math.Abs((serverTime - PanelModule.Time).TotalSeconds) > TIME_HESTERESIS)
                    {
                        var bits = Proto.Inst.GetPassAsList(_root.Settings.Get<string>("password"));
                        bits.AddRange(Proto.Inst.GetTimeAsList());
                        await doReact(Proto.Commands.CMD_Set_RTC_clock, bits, _root, "SET_CLOCK", token);
                    }
                }
            }
        }

        /// <summary>
        /// Sends one command and turns the panel's answer code into a CMD_DONE or CMD_FAIL event on
        /// the root, with the action as its text; it returns null when there is no answer.
        /// </summary>
        private async ValueTask<IMessage> doReact(Proto.Commands cmd, List<byte> data, primitives.poco.interfaces.IUnit unit, string action, CancellationToken token)
        {
            var request = new SatelPacket(cmd, data);
            var response = await _transport.DoCommandAsync(request, token);
            if (response != null)
            {
                var desc = string.Empty;
                var respCode = (Proto.AnswerCodes)response.Data[0];
                // Both the accepted code and 0 count as success.
                var status =
                    respCode == Proto.AnswerCodes.ANS_Command_accepted ||
                    respCode == 0;
                if (!status)
                {
                    desc += string.Format(Functions.Localize(_localizer, "PanelAnswer_f"), Proto.Inst.GetTextOfAnswer(respCode));
                }

                var messageAction = status ? "CMD_DONE" : "CMD_FAIL";
                return await Functions.SendEvent(_root, _localizer, _factory, _root, messageAction, action, token);                
            }
            _logger.LogDebug("No answer");
            return await ValueTask.FromResult<IMessage>(null);
        }

        /// <summary>
        /// Runs one pass of log reading through SatelEvents on the current transport.
        /// </summary>
        public async Task checkNewEvents(CancellationToken token)
        {
            await _events.ReadEvents(token);
        }

        private void checkDisposed()
        {
            if (_isDisposed) { throw new ObjectDisposedException(nameof(Satel2Api)); }
        }

        /// <summary>
        /// Base for every configured unit. Number comes from the unit's _number setting. PrevStates
        /// keeps the last bit per command number. PrevState is the last state string sent. NewState
        /// is the pending string built from bit changes.
        /// </summary>
        internal abstract class Child
        {
            internal primitives.poco.interfaces.IUnit Unit;
            internal int Number;
            internal string Uid;
            internal string Name;
            internal string ParentUid;
            internal bool[] PrevStates { get; private set; }
            internal string PrevState { get; set; }
            internal string NewState { get; set; }
            internal Child(primitives.poco.interfaces.IUnit unit, string parentUid)
            {
                Unit = unit;
                Number = unit.Settings.Get<int>("_number");
                Uid = unit.Uid;
                Name = unit.Name;
                ParentUid = parentUid;
                PrevStates = new bool[47];
            }
            internal abstract string Normal();
            internal abstract string Type();
            /// <summary>
            /// Decides whether the child's state has to be sent, and records NewState as sent when
            /// it does. A full read clears PrevState to force a send. Equal states send nothing,
            /// except both null, which becomes the normal state. An empty NewState becomes normal.
            /// A null NewState after a normal one sends nothing.
            /// </summary>
            public virtual bool NeedsStateUpdateInIntellect(bool onceReadAll)
            {
                if (onceReadAll)
                {
                    PrevState = null;
                }
                if (PrevState == NewState)
                {
                    if (PrevState == null && NewState == null)
                    {
                        NewState = Normal();
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if(PrevState == Normal() && NewState == null)
                    {
                        return false;
                    }
                    if (NewState == "")
                    {
                        NewState = Normal();
                    }
                }
                // A combined state has the normal state taken out through Functions.RemoveState,
                // so normal is never sent alongside another state.
                if (NewState != Normal() && NewState != null)
                {
                    NewState = Functions.RemoveState(NewState, Normal());
                }
                // If NewState is still null here, the result is true but checkNewStates sends
                // nothing, because it skips a null NewState.
                PrevState = NewState;
                return true;
            }
            /// <summary>
            /// Builds a bitmap of cmdLenght bytes with one bit set for this child: byte Number / 8,
            /// bit Number % 8. For example, Number 10 sets byte 1 to 0x04, and a Number past the
            /// last byte leaves every byte zero.
            /// </summary>
            public virtual List<byte> GetCommandData(int cmdLenght)
            {
                var bits = new List<byte>();
                for (int i = 0; i < cmdLenght; i++) {
                    if (Number / 8 == i)                    
                    {
                        byte s = (byte)(1 << (Number % 8));
                        bits.Add(s);
                    }
                    else
                    {
                        bits.Add(0);
                    }
                }
                return bits;
            }

            /// <summary>
            /// State names this child may take, passed to StatesUtils.ResolveStates when its state
            /// is sent.
            /// </summary>
            internal abstract string[] States { get; }               
        }

        /// <summary>
        /// Object unit: normal state NORMAL, and it can only be NORMAL or LOST.
        /// </summary>
        private class ChildSObject: Child
        {
            private readonly string[] STATES = { "NORMAL", "LOST"};

            internal override string[] States => STATES;

            public ChildSObject(primitives.poco.interfaces.IUnit unit, string parentUid) : base(unit, parentUid)
            {
                
            }
            internal override string Type()
            {
                return "SATEL2_OBJECT";
            }

            internal override string Normal()
            {
                return "NORMAL";
            }

            
        }

        /// <summary>
        /// Partition unit: its normal state is DISARM, and the arming command can pass ARM on to
        /// its zones.
        /// </summary>
        private class ChildGroup : Child
        {
            private readonly string[] STATES = { "DISARM", "FIRE_ALARM_MEM", "ALARM_MEM", "FIRE_ALARM", "ARM", "ALARM", "WITH_ENTRY_TIME", "EXIT_TIME_L10", "EXIT_TIME_M10", "VIOLATED_ZONES", "ALARMS_VERIFIED", "WARNING_ALARMS", "LOST", "1ST_CODE"};
            internal override string[] States => STATES;

            public ChildGroup(primitives.poco.interfaces.IUnit unit, string parentUid) : base(unit, parentUid)
            {
            }
            internal override string Type()
            {
                return "SATEL2_GROUP";
            }

            internal override string Normal()
            {
                return "DISARM";
            }

            
        }
        
        /// <summary>
        /// Zone unit: normal state NORMAL; checkNewStates drops BYPASS while ISOLATED is also
        /// present.
        /// </summary>
        private class ChildZone : Child
        {
            private readonly string[] STATES = { "NORMAL", "TAMPER_ALARM_MEM", "ALARM_MEM", "TAMPER", "TAMPER_ALARM", "ALARM", "BYPASS", "VIOLATION", "MASKED", "MASKED_MEM", "ISOLATED", "NO_VIOLATION", "LONG_VIOLATION", "LOST", "ARM"};
            internal override string[] States => STATES;
            public ChildZone(primitives.poco.interfaces.IUnit unit, string parentUid) : base(unit, parentUid)
            {
            }
            internal override string Type()
            {
                return "SATEL2_ZONE";
            }

            internal override string Normal()
            {
                return "NORMAL";
            }
        }

        /// <summary>
        /// Output unit reported with the SATEL2_RELAY type; normal state OFF.
        /// </summary>
        private class ChildOutput : Child
        {
            private readonly string[] STATES = { "OFF", "ON", "LOST"};
            internal override string[] States => STATES;

            public ChildOutput(primitives.poco.interfaces.IUnit unit, string parentUid) : base(unit, parentUid)
            {
            }
            internal override string Type()
            {
                return "SATEL2_RELAY";
            }

            internal override string Normal()
            {
                return "OFF";
            }
        }

        /// <summary>
        /// Door unit, whose normal state is CLOSE.
        /// </summary>
        private class ChildDoor : Child
        {
            private readonly string[] STATES = { "OPEN", "CLOSE", "OPEN_LONG", "LOST"};
            internal override string[] States => STATES;

            public ChildDoor(primitives.poco.interfaces.IUnit unit, string parentUid) : base(unit, parentUid)
            {
            }
            internal override string Type()
            {
                return "SATEL2_DOOR";
            }

            internal override string Normal()
            {
                return "CLOSE";
            }

            /// <summary>
            /// Doors put their bitmap into the last 8 bytes, preceded by zeros; the 0-based number gives
            /// the byte (number / 8) and the bit (number % 8).
            /// </summary>
            public override List<byte> GetCommandData(int cmdLenght)
            {
                var bits = new List<byte>();
                // When cmdLenght is below 8 no padding is added, and the 8 bitmap bytes are still
                // appended.
                for (int i = 0; i < (cmdLenght - 8); i++)
                {
                    bits.Add(0);
                }
                for (int i = 0; i < 8; i++) // нет определений в протоколе, почему тут 8, а не 11 :(
                {
                    if (Number / 8 == i)
                    {
                        byte s = (byte)(1 << (Number % 8));
                        bits.Add(s);
                    }
                    else
                    {
                        bits.Add(0);
                    }
                }
                return bits;
            }
        }

        /// <summary>
        /// Expander unit with NORMAL as its only state.
        /// </summary>
        private class ChildExpander : Child
        {
            private readonly string[] STATES = { "NORMAL"};
            internal override string[] States => STATES;

            public ChildExpander(primitives.poco.interfaces.IUnit unit, string parentUid) : base(unit, parentUid)
            {
            }
            internal override string Type()
            {
                return "SATEL2_EXPANDER";
            }

            internal override string Normal()
            {
                return "NORMAL";
            }
        }

        /// <summary>
        /// Keypad unit with NORMAL as its only state.
        /// </summary>
        private class ChildLCD : Child
        {
            private readonly string[] STATES = { "NORMAL"};
            internal override string[] States => STATES;

            public ChildLCD(primitives.poco.interfaces.IUnit unit, string parentUid) : base(unit, parentUid)
            {
            }
            internal override string Type()
            {
                return "SATEL2_LCD";
            }

            internal override string Normal()
            {
                return "NORMAL";
            }
        }

        /// <summary>
        /// Values sent as the type byte of the name-read request; the configuration scan uses
        /// Object, Group, Zone, Output and Expander_LCD.
        /// </summary>
        internal enum ChildType : byte
        {
            Group_ = 0,
            Zone_ = 0x01,
            User = 0x02,
            Expander_LCD = 0x03,
            Output = 0x04,
            Zone = 0x05,
            Timer = 0x06,
            Telephone = 0x07,

            Object = 0x0F,
            Group = 0x10
        }

        /// <summary>
        /// Result of one name read: the number asked for, the name, the function byte and the
        /// parent number, which stays 0 when the answer carries none.
        /// </summary>
        internal class PanelChild
        {
            public PanelChild(ChildType type, ushort number)
            {
                this.Number = number;
                this.Type = type;
                
            }

            internal ushort Number { get; private set; }

            internal string Name { get; set; }

            internal ChildType Type { get; set; } 

            internal byte Function { get; set; }

            internal byte Parent { get; set; }

            /// <summary>
            /// A function of "-1" is replaced by the localized "Missing" text; the parent is added
            /// only when it is not zero.
            /// </summary>
            internal string Log(IStringLocalizer localizer, string function = "-1")
            {
                if(function == "-1") { function = Functions.Localize(localizer, "Missing"); }
                var text = "[" + this.Type.ToString() + ":" + this.Number.ToString() + "]\t" + this.Name + ";\t" + Functions.Localize(localizer, "Function") + ": " + function;
                if (Parent != 0)
                {
                    text += ";\t" + Functions.Localize(localizer, "AscribeTo") + ": " + this.Parent;
                }
                return text;
            }
        }

        /// <summary>
        /// One log record: ReadEvent stores the raw answer, and the properties decode fields from
        /// its first 8 bytes. ReadEventTextFromPanel fetches the text record that LongDescription,
        /// EventText and the object lookup read from.
        /// </summary>
        public class SatelEvent
        {
            internal enum EventClass : byte
            {
                ZONE_AND_TAMPER_ALARMS = 0,
                PARTITION_AND_EXPANDER_ALARMS = 1,
                ARMING_DISARMING_ALARM_CLEARING = 2,
                ZONE_BYPASSES_AND_UNBYPASSES = 3,
                ACCESS_CONTROL = 4,
                TROUBLES = 5,
                USER_FUNCTIONS = 6,
                SYSTEM_EVENTS = 7
            }

            private readonly ILogger _logger;

            private readonly IStringLocalizer _localizer;

            private readonly Satel2Api _satel;

            /// <summary>
            /// Index passed in the read request; the answer's own index is read separately from
            /// bytes 8 to 10.
            /// </summary>
            private readonly List<byte> _eventIndex;


            private List<Byte> _event;

            private List<byte> _eventText;

            private DateTime _eventReadTime;

            public SatelEvent(Satel2Api satel, List<byte> eventIndex, ILogger logger, IStringLocalizer localizer)
            {
                _satel = satel;
                _logger = logger;
                _localizer = localizer;
                _eventIndex = eventIndex;
            }

            /// <summary>
            /// Reads the record and stamps the reading time. The text is read only when the record
            /// read worked and readText is true, and ReadOk ends up false if either read fails.
            /// </summary>
            internal async Task Read(CancellationToken token, bool readText = true)
            {
                ReadOk = await ReadEvent(_eventIndex, token);
                _eventReadTime = DateTime.Now;
                if (ReadOk & readText)
                {
                    ReadOk = await ReadEventTextFromPanel(token);
                }
            }
            /// <summary>
            /// Accepts only answers of at least 14 bytes, since the properties read the record from
            /// bytes 0 to 7 and two 3-byte indexes after it; a missing or short answer or an
            /// exception returns false.
            /// </summary>
            internal async Task<bool> ReadEvent(List<byte> eventIndex, CancellationToken token)
            {
                try
                {
                    // 0x8C - CMD_Read_event
                    var packet = new SatelPacket(Proto.Commands.CMD_Read_event, eventIndex, false);

                    var response = await _satel._transport.DoCommandAsync(packet, token);


                    if (response == null)
                    {
                        _logger.LogWarning("No respsonse on CMD_Read_event request!");
                        return false;
                    }

                    if (response.Data == null)
                    {
                        _logger.LogWarning("response.Data is null!");
                        return false;
                    }

                    if (response.Data.Count < 14)
                    {
                        _logger.LogWarning("response.Data to short ({0}): {1}", response.Data.Count, Proto.Inst.PrintBytesList(response.Data));
                        return false;
                    }
                    _event = response.Data;
                    return true;
                }
                catch (Exception ex)
                {
                    _logger.LogError("Reding event error: {0}", ex.Message);
                    return false;
                }
            }

            /// <summary>
            /// Asks for the text of this record's event code; the request data comes from
            /// CodeToTextDescription, so the record must already be read.
            /// </summary>
            internal async Task<bool> ReadEventTextFromPanel(CancellationToken cancellationToken)
            {
                // 0x8F - CMD_Get_event_text
                var command = new SatelPacket(Proto.Commands.CMD_Get_event_text, CodeToTextDescription, false);

                var response = await _satel._transport.DoCommandAsync(command, cancellationToken);
                if (response != null)
                {
                    _eventText = response.Data;
                    return true;
                }
                
                _logger.LogInformation("No respsonse on CMD_Get_event_text request!");
                return false;
            }

            internal bool ReadOk { private set; get; }

            /// <summary>
            /// ReadEvents starts from this index and treats the record returned for it as the
            /// newest.
            /// </summary>
            public static List<Byte> FirstEventIndex
            {
                get
                {
                    return new List<Byte> { 0xFF, 0xFF, 0xFF };
                }
            }

            /// <summary>
            /// Bytes 11 to 13 of the answer: the index that was asked for.
            /// </summary>
            internal List<byte> CalledEventIndex
            {
                get
                {
                    return this._event.GetRange(11, 3);
                }
            }

            /// <summary>
            /// Bytes 8 to 10 of the answer: the index of the returned record, compared with the
            /// last sent one and used to request the next.
            /// </summary>
            internal List<byte> EventIndex
            {
                get
                {
                    return this._event.GetRange(8, 3);
                }
            }

            internal List<byte> EventRecord
            {
                get
                {
                    return _event.GetRange(0, 8);
                }
            }


            /// <summary>
            /// Top two bits of the first record byte.
            /// </summary>
            internal int YearMarker   // 2-bit Year Marker
            {
                get
                {
                    return (EventRecord[0] >> 6) & 0x03;
                }
            }
            /// <summary>
            /// Rebuilds the full year from the 2-bit marker and the current year. If the current
            /// year mod 4 is 2 and the marker is 1, delta 1 gives the previous year; a current
            /// remainder of 0 with marker 3 also gives delta 1.
            /// </summary>
            internal int Year // Year
            {
                get
                {
                    int delta;
                    int year = DateTime.Now.Year % 4;
                    if ((year == 0) && (YearMarker == 3))
                    {
                        delta = 1;
                    }
                    else
                    {
                        delta = Math.Abs(year - YearMarker);
                    }
                    return DateTime.Now.Year - delta;
                }
            }
            internal bool RecordNotEmpty // 1-bit - set it to 1 if event present (zero record is empty record)
            {
                get
                {
                    return ((EventRecord[0] >> 5) & 0x01) == 0x01;
                }
            }
            internal bool EventPresent   // 1-bit - always set to 1
            {
                get
                {
                    return ((EventRecord[0] >> 4) & 0x01) == 0x01;
                }
            }
            internal int S1  // 2-bit 
            {
                get
                {
                    return (EventRecord[0]) & 0x03;
                }
            }
            internal int S2  // 2-bit 
            {
                get
                {
                    return (EventRecord[0] >> 2) & 0x03;
                }
            }


            internal EventClass GetEventClass // 3-bit event class
            {
                get
                {
                    return (EventClass)((EventRecord[1] >> 5) & 0x07);
                }
            }
            internal int DayOfMonth // 5-bit day of month
            {
                get
                {
                    return (EventRecord[1]) & 0x1F;
                }
            }
            internal int Month   // 4-bit month
            {
                get
                {
                    return (EventRecord[2] >> 4) & 0x0F;
                }
            }
            /// <summary>
            /// Twelve bits of minutes since midnight: the low nibble of byte 2 and all of byte 3.
            /// For example, 0x2 and 0x1C give 540, which Time turns into 9:00.
            /// </summary>
            internal int Minutes
            {
                get
                {
                    return ((EventRecord[2] & 0x0F) << 8) | EventRecord[3];
                }
            }
            internal int PartitionNumber   // 5-bit, partition number
            {
                get
                {
                    return (EventRecord[4] >> 3) & 0x1F;
                }
            }
            /// <summary>
            /// Six bits starting at bit 2 of byte 4, so the value also holds the restore bit.
            /// </summary>
            internal int PartitionKeypad
            {
                get
                {
                    return (EventRecord[4] >> 2) & 0x3F;
                }
            }
            /// <summary>
            /// Bit 2 of byte 4; it picks the restore form of the event name in
            /// SendEventsToIntellect.
            /// </summary>
            internal bool Restore
            {
                get
                {
                    return ((EventRecord[4] >> 2) & 0x01) == 0x01;
                }
            }

            /// <summary>
            /// Ten bits: the low two bits of byte 4 above byte 5. For example, byte 4 = 0x05 and
            /// byte 5 = 0x20 give code 0x120, with Restore set.
            /// </summary>
            internal int EventCode
            {
                get
                {
                    return ((EventRecord[4] & 0x03) << 8) | EventRecord[5];
                }
            }
            internal int SourceNumber    // 8-bit, Source number
            {
                get
                {
                    return EventRecord[6];
                }
            }
            internal int ObjectNumber   // 3-bit, Object number
            {
                get
                {
                    return (EventRecord[7] >> 5) & 0x07;
                }
            }
            internal int UserControlNumber
            {
                get
                {
                    return (EventRecord[7]) & 0x25;
                }
            }

            /// <summary>
            /// Text request data: 0x80 combined with the low three bits of byte 4, then byte 5.
            /// With the example above that is 0x85, 0x20.
            /// </summary>
            internal List<byte> CodeToTextDescription
            {
                get
                {
                    return new List<byte> { (byte)(0x80 | (EventRecord[4] & 7)), EventRecord[5] };
                }
            }
            /// <summary>
            /// Builds the event time from the decoded fields with seconds set to zero; a field that
            /// gives no valid date makes the DateTime constructor throw.
            /// </summary>
            internal DateTime Time
            {
                get
                {
                    return new DateTime(
                        this.Year,
                        this.Month,
                        this.DayOfMonth,
                        this.Minutes / 60,
                        this.Minutes % 60,
                        0, 0);
                }
            }

            internal DateTime TimeOfReading
            {
                get
                {
                    return _eventReadTime;
                }
            }

            /// <summary>
            /// Byte 2 of the text record; TryGetObjectTypeAndId uses it to pick the kind of object.
            /// </summary>
            internal byte LongDescription
            {
                get
                {
                    return _eventText[2];
                }
            }

            /// <summary>
            /// Text bytes 5 to 44, so the text record must hold at least 45 bytes.
            /// </summary>
            internal string EventText
            {
                get
                {
                    return Proto.Inst.GetDataAsString(_eventText.GetRange(5, 40));
                }
            }
            /// <summary>
            /// Names the event source: 1 to 240 are users, 241 to 248 masters, 249 and 251 to 255
            /// have fixed names, and any other value, such as 0 or 250, gives an empty string.
            /// </summary>
            internal string DefaultUserName
            { 
                get
                {
                    if (SourceNumber >= 1 && SourceNumber <= 240)
                    {
                        return $"{localize("User")} {SourceNumber}";
                    }

                    if (SourceNumber >= 241 && SourceNumber <= 248)
                    {
                        return $"{localize("Master")} {SourceNumber}";
                    }
                            
                    switch (SourceNumber)
                    {
                        case 249:
                            return "INT_AV";
                        case 251:
                            return "SMS";
                        case 252:
                            return localize("Timer");
                        case 253:
                            return localize("Function_zone");
                        case 254:
                            return localize("Quick_arm");
                        case 255:
                            return localize("Service");
                    }
                    return String.Empty;
                }
            }

            public override string ToString()
            {
                string retVal = "\n{\n";

                retVal += String.Format("\tEvent index used to call the funcion: {0}\n", Proto.Inst.PrintBytesList(CalledEventIndex));
                retVal += String.Format("\tEvent index: {0}\n", Proto.Inst.PrintBytesList(EventIndex));
                retVal += String.Format("\tEvent record: {0}\n", Proto.Inst.PrintBytesList(EventRecord));
                retVal += String.Format("\tYear marker: {0}, YEAR: {1}\n", YearMarker, Year);
                retVal += String.Format("\tRecord not empty: {0}\n", RecordNotEmpty);
                retVal += String.Format("\tEvent present: {0}\n", RecordNotEmpty);
                retVal += String.Format("\tS1: {0}\n", S1);
                retVal += String.Format("\tS2: {0}\n", S2);
                retVal += String.Format("\tEventClass: {0}\n", GetEventClass);
                retVal += String.Format("\tDayOfMonth: {0}\n", DayOfMonth);
                retVal += String.Format("\tMonth: {0}\n", Month);
                retVal += String.Format("\tMinutes: {0} ({1}:{2})\n", Minutes, (Minutes / 60).ToString("00"), (Minutes % 60).ToString("00"));
                retVal += String.Format("\tPartitionNumber (Group): {0}\n", PartitionNumber);
                retVal += String.Format("\tRestore: {0}\n", Restore);
                retVal += String.Format("\tPPPPPR: {0}\n", PartitionKeypad);
                retVal += String.Format("\tEventCode: {0}\n", EventCode);
                retVal += String.Format("\tSourceNumber: {0}\n", SourceNumber);
                retVal += String.Format("\tObjectNumber: {0}\n", ObjectNumber);
                retVal += String.Format("\tUserControlNumber: {0}\n", UserControlNumber);
                // The text lines are printed only for a 51-byte text record.
                if (_eventText != null && _eventText.Count == 51)
                {
                    retVal += String.Format("\tLongDescription: {0}\n", LongDescription);
                    retVal += String.Format("\tEventText: {0}\n", EventText);
                }
                retVal += String.Format("\tTime: {0}\n", Time);
                retVal += "}";
                return retVal;
            }

            /// <summary>
            /// Maps the record to a configured unit. It starts from the root panel, lets
            /// LongDescription pick the object type and number, then looks up the child. It returns
            /// true only when a number was chosen; uid and name stay on the root when no child
            /// matches.
            /// </summary>
            internal bool TryGetObjectTypeAndId(out string objectType, out string uid, out string name, out string info, out Dictionary<string, string> additionalParams)
            {
                additionalParams = new Dictionary<string, string>();
                objectType = "SATEL2";
                uid = _satel._root.Uid;
                name = _satel._root.Name;
                info = String.Empty;
                int objectNo = -1;
                switch (LongDescription)
                {
                    case 0x03:
                        objectType = GetEventClass == EventClass.ACCESS_CONTROL ? "SATEL2_EXPANDER" : "SATEL2_GROUP";
                        objectNo = PartitionNumber;
                        info = DefaultUserName;
                        break;
                    case 0x01:
                    case 0x04:
                        // Sources 1 to 128 are zones, 129 to 192 expanders, and 193 onward
                        // keypads, whose upper limit depends on the panel type.
                        if (SourceNumber >= 1 && SourceNumber <= 128)
                        {
                            objectType = "SATEL2_ZONE";
                            objectNo = SourceNumber;
                            // 0x01: Zone alarm on the zones 129...256 in the INTEGRA 256+
                            if (_satel.PanelModule.Type == Panel.PanelType.INTEGRA_256_PLUS && UserControlNumber == 0x01)
                            {
                                objectNo = SourceNumber + 128;
                            }
                        }
                        else if (SourceNumber >= 129 && SourceNumber <= 192)
                        {
                            objectType = "SATEL2_EXPANDER";
                            // Expander and keypad numbers become 0-based here, while zone, group
                            // and relay numbers stay 1-based.
                            objectNo = (SourceNumber - 129);
                        }
                        else
                        {
                            switch (_satel.PanelModule.Type)
                            {
                                case Panel.PanelType.INTEGRA_24:
                                case Panel.PanelType.INTEGRA_32:
                                    if (SourceNumber >= 193 && SourceNumber <= 196)
                                    {
                                        objectType = "SATEL2_LCD";
                                        objectNo = SourceNumber - 193;
                                    }
                                    break;
                                default:
                                    if (SourceNumber >= 193 && SourceNumber <= 200)
                                    {
                                        objectType = "SATEL2_LCD";
                                        objectNo = SourceNumber - 193;
                                    }
                                    break;
                            }
                        }
                        break;
                    case 0x02:
                    case 0x05:
                        objectType = "SATEL2_GROUP";
                        objectNo = PartitionNumber + 1;
                        info = DefaultUserName;
                        break;
                    case 0x06:
                    case 0x1E:
                        objectType = "SATEL2_LCD";
                        objectNo = PartitionNumber;
                        info = DefaultUserName;
                        break;
                    case 0x07:
                    case 0x0E:
                        objectType = "SATEL2";
                        info = DefaultUserName;
                        break;
                    case 0x0B:
                        objectType = "SATEL2_GROUP";
                        objectNo = PartitionNumber + 1;
                        info = SourceNumber.ToString();
                        break;
                    case 0x0C:
                    case 0x0D:
                        if (SourceNumber >= 1 && SourceNumber <= 128)
                        {
                            objectType = "SATEL2_RELAY";
                            objectNo = SourceNumber;
                            // 0x01: Zone alarm on the zones 129...256 in the INTEGRA 256+
                            if (_satel.PanelModule.Type == Panel.PanelType.INTEGRA_256_PLUS && UserControlNumber == 0x01)
                            {
                                objectNo = SourceNumber + 128;
                            }
                        }
                        else if (SourceNumber >= 129 && SourceNumber <= 192)
                        {
                            objectType = "SATEL2_EXPANDER";
                            objectNo = (SourceNumber - 129);
                        }
                        break;
                    case 0x0F:
                        objectType = "SATEL2_GROUP";
                        objectNo = PartitionNumber;
                        info = $"{localize("Timer")} {SourceNumber}";
                        break;
                }
                // Zones, groups and relays match a child whose Number plus 1 equals the object
                // number; for example, zone source 5 finds the child with Number 4. Expanders and
                // keypads match with no offset.
                if(objectType != "SATEL2")
                {
                    var ot = objectType;
                    int offset = 1;
                    switch (ot)
                    {
                        case "SATEL2_EXPANDER":
                        case "SATEL2_LCD":
                            offset = 0;
                            break;
                    }
                    var c = _satel._children.Where(c => c.Number + offset == objectNo && c.Type() == ot).FirstOrDefault();
                    if(c != null)
                    {
                        uid = c.Uid;
                        name = c.Name;
                    }
                    else
                    {
                        // An unknown keypad is attributed to the panel under the name "Virtual
                        // keyboard".
                        if(ot == "SATEL2_LCD")
                        {
                            objectType = "SATEL2";
                            uid = _satel._root.Uid;
                            name = "Virtual keyboard";
                        }
                    }
                }
                if (objectNo != -1)
                    return true;
                return false;
            }


            /// <summary>
            /// Returns the localized text, or the key itself when no localization is available.
            /// </summary>
            private string localize(string name)
            {
                return this._localizer?[name]?.Value ?? name;
            }
        }

        /// <summary>
        /// Keeps the newest log entry already sent and gathers newer ones into a buffer until they
        /// are written to the bus.
        /// </summary>
        internal class SatelEvents
        {
            private readonly ILogger _logger;

            private readonly IStringLocalizer _localizer;

            private readonly Satel2Api _satel;

            /// <summary>
            /// Entries of one pass, newest first, in the order they were read.
            /// </summary>
            private List<SatelEvent> _events;

            private SatelEvent _lastEvent;

            internal SatelEvents(Satel2Api satel, ILogger logger, IStringLocalizer localizer)
            {
                _satel = satel;
                _logger = logger;
                _localizer = localizer;
                _events = new List<SatelEvent>();
            }

            /// <summary>
            /// Reads the newest record without its text. The first call only stores it as the
            /// baseline, so entries older than the first pass are never sent. When the newest index
            /// differs from the stored one, it walks back record by record until it reaches that
            /// index or an empty record, then sends the batch.
            /// </summary>
            internal async Task ReadEvents(CancellationToken token)
            {
                var ev = new SatelEvent(_satel, SatelEvent.FirstEventIndex, _logger, _localizer);

                await ev.Read(token, false);

                if (ev == null)
                {
                    _logger.LogWarning("Empty event!");
                    return;
                }
                if (!ev.ReadOk)
                {
                    _logger.LogError("Event not read OK!");
                    return;
                }

                if (_lastEvent == null)
                {
                    _lastEvent = ev;
                    _logger.LogDebug("Save first event.");
                    return;
                }

                if (ev.EventIndex.SequenceEqual(_lastEvent.EventIndex))
                {
                    return; //no new events, nothing else to do
                }

                // The newest record was read without its text, so its text is fetched here before
                // it joins the batch.
                await ev.ReadEventTextFromPanel(token); // price is low because the call is done only in case of a new event, and typically there is not tons of new evens between two read out iterations

                while (!ev.EventIndex.SequenceEqual(_lastEvent.EventIndex) && ev.RecordNotEmpty)
                {
                    if (_logger.IsEnabled(LogLevel.Debug))
                        _logger.LogDebug(ev.ToString());
                    _events.Add(ev);

                    // Each later request passes the previous record's own index.
                    ev = new SatelEvent(_satel, ev.EventIndex, _logger, _localizer);
                    await ev.Read(token);

                    // A failed read drops the whole batch and leaves the baseline as it was, so
                    // the next pass starts again from the newest record.
                    if (!ev.ReadOk)
                    {
                        _logger.LogError("(2) Event not read OK!");
                        _events.Clear();
                        return;
                    }
                }

                await SendEventsToIntellect(token);
            }

            /// <summary>
            /// Writes the buffered entries from oldest to newest, so the bus gets them in order.
            /// Each one is mapped to a unit, its text gets the source info in front when there is
            /// any, and its name comes from the code and restore flag. Afterwards the newest entry
            /// becomes the baseline and the buffer is cleared.
            /// </summary>
            internal async Task SendEventsToIntellect(CancellationToken token)
            {
                for (int i = _events.Count - 1; i >= 0; i--)
                {
                    _events[i].TryGetObjectTypeAndId(out var objectType, out var uid, out var name, out var info, out var additionalParams);
                    if ((_events.First().TimeOfReading - _events[i].Time).TotalSeconds > 120) // 120 s => ~.5 kB/s
                    {
                        _events[i].Time.AddMilliseconds(_events.Count - i - 1);
                    }
                    else
                    {
                        _events.First().TimeOfReading.AddMilliseconds(-(_events.Count - 1)); 
                    }

                    var text = _events[i].EventText;
                    // Info is set only for the record kinds that fill it in TryGetObjectTypeAndId.
                    if (info != string.Empty) // prepend more detailed information about the object, only if it was found in the panel
                    {
                        text = $"[{info}] {text}";
                    }

                    string action = Proto.Inst.GetEventNameByEventCode(_events[i].EventCode, _events[i].Restore);
                    // The lookup key is lowercased, like the key in the sendEvent overload that
                    // takes a description.
                    var friendlyName = _localizer?[$"EVENT_{objectType}_{action}".ToLower()]?.Value ?? string.Empty;
                    _logger.LogInformation("Action: " + action + " FriendlyName: " + friendlyName);

                    var e = _satel._factory.CreateEvent(action, friendlyName, uid, text, name);
                    await _satel._root.DataBus.Write(e, token);
                }
                // The first buffered entry is the newest, so the next pass stops when it reaches
                // its index.
                _lastEvent = _events.First();
                _events.Clear();
            }
        }


    }
}
