/*
 * Shared behaviour for the panel's child units: decodes each new status word into a set of state
 * names, reports states that appear and vanish, and forwards commands to the parent
 * MideDex7000Panel. setByte calls the subclass hooks prepareStateData and applyCustomStateBits
 * around the enum decode, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAREREX.Misc;
using SharpUtils;

namespace RunModule
{
    internal abstract class MideDex7000DeviceChild: MideDex7000TreeBase
    {

        protected abstract Type commandsEnum { get; }
        protected abstract Type statesEnum { get; }
        protected abstract IReadOnlyDictionary<string, int> statesPrioritySync { get; }

        internal MideDex7000DeviceChild(DRAREREX.Misc.Msg prms) : base(prms) { }

        protected override void onInit(Msg message)
        {
            base.onInit(message);
        }

        protected override void onMessage(Msg message)
        {
            if (commandsEnum == null) return;
            try
            {
                var deviceState = GetParent<MideDex7000Panel>().DeviceState;
                // Commands go out only while the panel is CONNECTED and the action is a member
                // name of the command enum; otherwise, or on any exception, the reply is
                // ERROR_SEND_REACT with empty text.
                if (deviceState.PrimaryState == "CONNECTED" && Enum.IsDefined(commandsEnum, message.Action))
                {
                    var val = Enum.Parse(commandsEnum, message.Action);
                    var words = val.ToString().Split('_');
                    // The member name becomes the reply text: a name A_B gives "a b", which is
                    // sent as "A b".
                    var commentary = string.Join(" ", words.Select(w => w.ToLower()));
                    var commandResultMessage = send((ushort)Convert.ToInt32(val)) ? "REACT_EXECUTED" : "ERROR_SEND_REACT";
                    SendMessage(commandResultMessage, commentary.First().ToString().ToUpper() + commentary.Substring(1));
                }
                else
                {
                    SendMessage("ERROR_SEND_REACT", "");
                }
            }
            catch (Exception)
            {
                SendMessage("ERROR_SEND_REACT", "");
            }

        }

        protected virtual void prepareStateData(ref ushort response)
        {
        }
        protected virtual void applyCustomStateBits(HashSet<string> commonStates, ushort response)
        {
        }
        protected override bool setByte(ushort response, int position)
        {
            prepareStateData(ref response);
            // The sum equals the OR of all flags only while each value is a distinct bit; values
            // 1, 2, 4, 8 give 15. The cast needs the enum's underlying type to be ushort.
            Int32 mask = Enum.GetValues(statesEnum).Cast<ushort>().Sum(x => x);
            var result = response & mask;
            // Splitting the parsed value's text on ", " yields one name per set flag, and a bare
            // "0" is dropped.
            var commonStates = new HashSet<string>(Enum.Parse(statesEnum, result.ToString()).ToString().Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries).Where(s => s != "0"));
            applyCustomStateBits(commonStates, response);
            foreach (var ownState in commonStates.Except(DeviceState.GetStates()).ToList()) SendMessage(ownState, "");
            // DUTY goes out only when the masked word has just become zero, and not when the
            // stored word is still 0xFFFF. Every other case reports each state that left the set,
            // other than the listed control states, with an R_ prefix.
            if (result == 0 && result != (_localTempMemory & mask)) { if (_localTempMemory != ushort.MaxValue) SendMessage("DUTY", ""); } else
            {

                var upKeywords = DeviceState.GetStates().Except(commonStates).Except(new HashSet<string>(){"CONNECTED", "DISARM", "ARM", "DISCONNECTED", "OK"});
                upKeywords.Select(s=>"R_"+s).ToList().ForEach(e => SendMessage(e, ""));
            }
            if (!commonStates.SequenceEqual(this.DeviceState.GetStates()))
                DeviceState.ChangeStates(commonStates);
            return true; 
        }

        protected override void OnSetState(object sender, StateArgs e)
        {
            var states = DeviceState.GetStates().ToList();

            // An empty set is reported as ARM, and a set holding DISARM is reported as DISARM
            // alone, with no "O" messages. Otherwise the priority map trims the set, and each
            // ended state is sent with an "O" suffix.
            if (states.Count == 0) states.Add("ARM");
            else if (states.Contains("DISARM"))
            {
                SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, new string[] { "DISARM" }));
                return;
            }
            SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, DeviceState.GetHighestPriorityStates(statesPrioritySync,states.ToArray()).ToArray()));


            if (e.IsMainStateChanged) SendMessage(e.OldMainState + "O", "");
            else
            {
                foreach (var endedState in e.OldMultipleState.Except(DeviceState.GetStates()))
                {
                    SendMessage(endedState + "O", "");
                }

            }
        }

        protected bool send(ushort data)
        {
            return GetParent<MideDex7000Panel>().Send((ushort)Address, data);
        }
        internal void Start()
        {
            // DISARM goes among the unit's states, which the panel's ARM and each status word replace.
            SetState("DISARM");
        }

    }
}
