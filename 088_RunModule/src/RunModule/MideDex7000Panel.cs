/*
 * Drives one alarm control panel over a Modbus-style link. Start opens the transport and starts a
 * background thread that reads the panel's 17664 holding registers in blocks of 96. It stores each
 * value in a local copy and hands most values to the parent MideDex7000Server. The time since the
 * last reply decides CONNECTED or DISCONNECTED. Incoming command messages become single-register
 * writes, setByte turns a status word into named states and messages, and OnSetState passes ARM or
 * DISARM to child units and reports the top-priority states to the core. Start must run before
 * Send or onSetParams, since both use the transport it creates.
 */
using DRAREREX.Misc;
using MediatR;
using SharpUtils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace RunModule
{
    class MideDex7000Panel : MideDex7000TreeBase, IDisposable
    {
        #region property
        public override dralaria.primitives.consts.UnitType Type { get { return dralaria.primitives.consts.UnitType.Controller; } }
        /// <summary>
        /// Loop flag for the polling thread: Start sets it and Dispose clears it, so the thread
        /// exits at its next check.
        /// </summary>
        private bool _isEnabled;
        /// <summary>
        /// Parameters are re-read from DrarerexParams on every access, so changed values take effect on
        /// their next use.
        /// </summary>
        private Int32 _reconnect {
            get
            {
                return DrarerexParams.GetParamAsInt32("time_reconnect");
            }
        }
        private Int32 _address {
            get
            {
                return DrarerexParams.GetParamAsInt32("address");
            }
        }
        private Int32 _modbusAddress
        {
            get
            {
                return DrarerexParams.GetParamAsInt32("modbus_address");
            }
        }
        private Int32 _ping
        {
            get
            {
                return DrarerexParams.GetParamAsInt32("ping");
            }
        }
        private String _ip
        {
            get
            {
                return DrarerexParams.GetParam("ip");
            }
        }
        private Int32 _port
        {
            get
            {
                return DrarerexParams.GetParamAsInt32("port");
            }
        }
        /// <summary>
        /// Holds every register value read, indexed by register position; 17664 is 184 blocks of
        /// 96.
        /// </summary>
        private UInt16[] _memory;
        /// <summary>
        /// Set once a full sweep of all blocks has finished and position wraps to zero.
        /// </summary>
        private bool _isMemoryFull;
        /// <summary>
        /// Created signaled, so WaitOne in the poll loop returns at once unless the event is reset.
        /// </summary>
        private readonly ManualResetEvent waitHandler;
        private DateTime _receiveTime;
        private Thread _keepAlive;
        private Transport _transport;
        #endregion
        internal MideDex7000Panel(Msg prms)
            : base(prms)
        {
            waitHandler = new ManualResetEvent(true);
            _memory = new UInt16[17664];
            // Starting at midnight makes the elapsed-time check in the poll loop normally read
            // DISCONNECTED until the first reply.
            _receiveTime = DateTime.Today;
            // The panel's states take their alarm levels from the module's state machine.
            ListCurrentStates = new dralaria.driver.midedex.MideDex7000_run.MidedexStateMachine();
        }
        #region events handler
        protected override void onInit(Msg message)
        {
            base.onInit(message);
            // The panel counts as disconnected until polling gets a reply.
            DeviceState.SetMainState("DISCONNECTED");  
        }

        protected override void onMessage(Msg message)
        {
            // Commands run only while connected and only when the action names a CommandEnumPanel
            // member; anything else gets ERROR_SEND_REACT to the core.
            if (DeviceState.PrimaryState == "CONNECTED" && Enum.IsDefined(typeof(CommandEnumPanel), message.Action))
            {
                CommandEnumPanel command = (CommandEnumPanel)Enum.Parse(typeof(CommandEnumPanel), message.Action);
                // Builds a readable label: a member named A_B becomes "a b", then "A b" in the
                // next step.
                string name = string.Join(" ", command.ToString().Split('_').Select(w => w.ToLower()));
                // Writes the command's numeric value to the register at Address; the reply decides
                // REACT_EXECUTED or ERROR_SEND_REACT.
                string act = Send((ushort)Address, (ushort)command) ? "REACT_EXECUTED" : "ERROR_SEND_REACT";
                SendMessage(act, $"{char.ToUpper(name.First())}{name.Substring(1)}");
            }
            else
                SendMessage(new Msg(CoreType, CoreId, "ERROR_SEND_REACT"));
        }
        #endregion
        #region method
        /// <summary>
        /// The driver disposes the panels it clears before a new download: polling stops and the link closes.
        /// </summary>
        public void Dispose()
        {
            _isEnabled = false;
            // _isEnabled is cleared first so the polling loop stops at its next check.
            _transport?.Dispose();
        }
        internal void Start()
        {
            DeviceState.SetMainState("DISCONNECTED");
            _transport = new Transport();
            _transport.Connect(_ip, _port);
            _isEnabled = true;
            // A background thread does not keep the process alive at shutdown.
            _keepAlive = new Thread(keepAlive) { IsBackground = true };
            _keepAlive.Start();
        }
        internal bool Send(ushort address, ushort data)
        {
            Packet response;
            // Writes one register (address, value) to the unit at modbus_address; the reply packet
            // is dropped and only the success flag returned.
            return _transport.TrySendAndRecive(new Packet(0x02, (byte)_modbusAddress, TypeCommand.PresetSingleRegister, new ushort[] { address, data }), out response);
        }
        #endregion
        #region service
        private void keepAlive()
        {
            UInt16 position = 0;
            while (_isEnabled)
            {
                try
                {
                    waitHandler.WaitOne();
                    // Silence longer than twice time_reconnect means DISCONNECTED; for example,
                    // with 5 the window is 10 seconds.
                    DeviceState.SetMainState(DateTime.Now-_receiveTime > new TimeSpan(0, 0, _reconnect * 2) ? "DISCONNECTED" : "CONNECTED");
                    Packet response;
                    // Reads the 96 registers starting at position; a failed exchange reconnects,
                    // and a missing or empty reply leads to the ping wait below.
                    if (!_transport.TrySendAndRecive(new Packet(0x01, (byte)_modbusAddress, TypeCommand.ReadHoldingRegisters, new UInt16[] { position, 96 }), out response)) 
                        _transport.Connect(_ip, _port);
                    if (response != null && response.Data.Length > 0)
                    {
                        _receiveTime = DateTime.Now;
                        // _receiveTime was just set to now, so with a positive time_reconnect this
                        // gives CONNECTED.
                        DeviceState.SetMainState(DateTime.Now - _receiveTime > new TimeSpan(0, 0, _reconnect * 2) ? "DISCONNECTED" : "CONNECTED");
                        for (int i = 0; i < response.Data.Length; i++)
                        {
                            // Values 0xFFFF and 0x00FF are not passed to the server but are still
                            // stored in _memory.
                            if (response.Data[i] != 0xFFFF && response.Data[i] != 0xff)
                            {
                                GetParent<MideDex7000Server>().SetStateDevices(response.Data[i], position + i);
                            }
                            _memory[position + i] = response.Data[i];
                        }
                        // Moves on only after a good reply; on failure the same block is read
                        // again after the ping delay.
                        position += 96;
                    }
                    else
                        Thread.Sleep(_ping * 1000);

                    // After 184 good blocks the sweep wraps to register 0 and pauses for ping
                    // seconds.
                    if (position == 17664)
                    {
                        _isMemoryFull = true;
                        position = 0;
                        Thread.Sleep(_ping * 1000);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop goes on with the same position.
                    Trace.WriteLine(string.Format("MideDex: keepAlive: {0}", ex.Message));
                }
            }
        }
        protected override void onSetParams(Msg oldParams)
        {
            // Reconnects only when ip or port changed; the other parameters are read again on each
            // use.
            if (_port != oldParams.GetParamAsInt32("port") || _ip != oldParams.GetParam("ip"))
                _transport.Connect(_ip, _port);
        }
        protected override bool setByte(ushort response, int position)
        {
            // Sums every StateEnumPanel value; with distinct flag bits this is their OR, e.g.
            // values 1, 2 and 4 give 7.
            int mask = Enum.GetValues(typeof(StateEnumPanel)).Cast<ushort>().Select(x => (int)x).Sum();
            int num = response & mask;
            // The flags ToString joins set member names with ", "; "0" is dropped so an all-clear
            // word gives an empty set.
            var sts = new HashSet<string>(((StateEnumPanel)num).ToString().
                Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries).Where(s=>s!="0"));
            // Each state newly present in the word is sent as a message named after it.
            sts.Except(DeviceState.GetStates()).ToList().ForEach(e => SendMessage(e, ""));
            // An all-clear word after a word with bits set sends DUTY; otherwise each state
            // dropped since the last word is sent as R_ plus its name, leaving out connection and
            // arming states.
            if (num == 0 && num != (_localTempMemory & mask))
                SendMessage("DUTY", "");
            else
            {
                var fliped = DeviceState.GetStates().Except(sts)
                    .Except(new HashSet<string> { "CONNECTED", "DISARM", "ARM", "DISCONNECTED", "OK" });
                fliped.Select(s => $"R_{s}").ToList().
                    ForEach(e => SendMessage(e, ""));
            }
            // No active bits means the panel is reported as ARM.
            if (sts.Count == 0)
                sts.Add("ARM");
            if (!sts.SequenceEqual(DeviceState.GetStates()))
                DeviceState.ChangeStates(sts);
            return true;
        }

        protected override void OnSetState(object sender, StateArgs e)
        {
            if (e.IsMainStateChanged)
            {
                switch (DeviceState.PrimaryState)
                {
                    case "CONNECTED":
                        // A main-state change spreads ARM or DISARM to every descendant unit.
                        FindAllChildren<MideDex7000TreeBase>(true).ForEach(item => item.SetState("ARM"));
                        SendMessage("CONNECT", "");
                        break;
                    case "DISCONNECTED":
                        FindAllChildren<MideDex7000TreeBase>(true).ForEach(item => item.SetState("DISARM"));
                        SendMessage("DISCONNECT", "");
                        break;
                    default:
                        break;
                }
            }
            // Reports DISCONNECTED alone while disconnected; otherwise the top states by
            // _prioritySync, falling back to CONNECTED when none rank.
            List<string> highPriorityStates = new List<string>();
            if (DeviceState.PrimaryState == "DISCONNECTED")
                highPriorityStates.Add("DISCONNECTED");
            else
                highPriorityStates.AddRange(DeviceState.GetHighestPriorityStates(_prioritySync, this.DeviceState.GetStates()));
            if (highPriorityStates.Count == 0)
                highPriorityStates.Add("CONNECTED");
            SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, highPriorityStates.ToArray()));
        }
        /// <summary>
        /// Ranks panel states in levels 0 to 6 for GetHighestPriorityStates; states not listed,
        /// such as CONNECTED, have no rank here.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, int> _prioritySync =
            new Dictionary<string, int>
            {
                { "ARM", 0 },
                { StateEnumPanel.ACTIVE_BUIS_BUZZER.ToString(), 0 },

                { StateEnumPanel.NIGHT_MODE.ToString(), 1 },

                { StateEnumPanel.ACTIVE_ALARM_OUTPUTS_AZONES.ToString(), 2 },
                { StateEnumPanel.DELAYED_ALARM_OUTPUTS_AZONES.ToString(), 2 },
                { StateEnumPanel.ACTIVE_DELAYED_PZONES.ToString(), 2 },

                { StateEnumPanel.DISABLEMENTS_INHIBITS.ToString(), 3 },

                { StateEnumPanel.FAULT.ToString(), 4 },

                { StateEnumPanel.SUPP_ALARM_OUTPUTS_AZONES.ToString(), 5 },

                { StateEnumPanel.ACTIVE_FIRES_DZONES.ToString(), 6 },
                { StateEnumPanel.MODE_EVACUATION.ToString(), 6 }
            };
        #endregion
    }
}
