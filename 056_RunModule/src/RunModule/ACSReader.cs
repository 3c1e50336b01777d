/*
 * Represents an access-control reader in the unit tree. It turns operator commands CONTROL_CMD_0
 * to CONTROL_CMD_7 into CONTROLACCESS packets, addressed by the port, pult and device parents plus
 * the reader's own address. Reader states and door states are kept in separate arrays and merged
 * into the base state list, so in multistate mode an update from one source leaves the other
 * intact. An incoming event number 28 can also be echoed as an ACCESS_IN message when auto_access
 * is set.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
    class ACSReader : Reader
    {
        /// <summary>
        /// Door part of the merged state list; it is emptied whenever AssignStates replaces the
        /// whole set.
        /// </summary>
        private string[] _doorStates;
        /// <summary>
        /// Reader part of the merged state list; it starts empty and is set by AssignStates or
        /// AppendReaderStates.
        /// </summary>
        private string[] _readerStates;

        internal ACSReader(Msg message, ILogger logger) : base(message, logger)
        {
            _readerStates = new string[] { };
            _doorStates = new string[] { };
        }

        /// <summary>
        /// The whole parent chain must exist, because each GetParent lookup supplies one level of
        /// the address. The reply is routed to ControlAccessResult.
        /// </summary>
        private OrionPacket getAccessControlPacket(int command)
        {

            RPCStruct accessResult = new RPCStruct(

                    new RPCMember("MethodNameForAnswer", new RPCString("ControlAccessResult")),
                    new RPCMember("COMPORT", new RPCInt(GetParent<Port>().Address)),
                    new RPCMember("PKUADDRESS", new RPCInt(GetParent<Pult>().Address)),
                    new RPCMember("DEVICEADDRESS", new RPCInt(GetParent<DeviceBase>().Address)),
                    new RPCMember("AGGREGATEADDRESS", new RPCInt(Address)),
                    new RPCMember("COMMAND", new RPCInt(command))
                );

            return new OrionPacket("CONTROLACCESS", true, accessResult);
        }

        /// <summary>
        /// Only for event 28 with a nonzero auto_access setting: the original message is sent on,
        /// then an ACCESS_IN message for the same core object carrying param1 is sent, and true is
        /// returned. Every other event returns false without sending anything.
        /// </summary>
        internal override bool PreprocessMessageFromCoreOrion(Msg intellectMessage, int eventNumber, RPCStruct eventStruct)
        {
            if (eventNumber == 28 && DrarerexParams.GetParamAsInt32("auto_access") != 0)
            {
                SendMessage(intellectMessage);
                Msg tcpEvent = new Msg(CoreType, CoreId, "ACCESS_IN");
                tcpEvent.SetParam("param1", intellectMessage.GetParam("param1"));
                SendMessage(tcpEvent);
                return true;
            }
            return false;
        }


        protected override void onMessage(Msg message)
        {
            string doWhat = string.Empty;
            OrionPacket packet = null;

            // Each CONTROL_CMD_n action passes n as COMMAND, so CONTROL_CMD_4 sends command 4. Any
            // other action returns before a reaction is queued.
            switch (message.Action)
            {
                case "CONTROL_CMD_0":
                    packet = getAccessControlPacket(0);
                    doWhat = "Предоставить доступ";
                    break;
                case "CONTROL_CMD_1":
                    packet = getAccessControlPacket(1);
                    doWhat = "Восстановить доступ";
                    break;
                case "CONTROL_CMD_2":
                    packet = getAccessControlPacket(2);
                    doWhat = "Разрешить вход";
                    break;
                case "CONTROL_CMD_3":
                    packet = getAccessControlPacket(3);
                    doWhat = "Разрешить выход (по кнопке)";
                    break;
                case "CONTROL_CMD_4":
                    packet = getAccessControlPacket(4);
                    doWhat = "Запретить доступ";
                    break;
                case "CONTROL_CMD_5":
                    packet = getAccessControlPacket(5);
                    doWhat = "Запретить вход";
                    break;
                case "CONTROL_CMD_6":
                    packet = getAccessControlPacket(6);
                    doWhat = "Запретить выход (по кнопке)";
                    break;
                case "CONTROL_CMD_7":
                    packet = getAccessControlPacket(7);
                    doWhat = "Открыть доступ";
                    break;
                default: return;
            }
            AddReact(packet, doWhat, new ReactOperatorData(message), true);
        }

        /// <summary>
        /// A full replacement treats every new state as a reader state and drops the door states,
        /// so a later AppendDoorState merges with this list.
        /// </summary>
        internal override void AssignStates(List<string> newStates)
        {
            base.AssignStates(newStates);
            _doorStates = new string[] { };
            _readerStates = newStates.ToArray();
        }

        internal void AppendDoorState(params string[] doorStates)
        {
            // Rebuilds only when some new door state is not in the current merged list, or some
            // earlier door state is absent from the new one. A call with the same door states
            // changes nothing.
            if (doorStates.Except(_currentStates).Count() != 0 || _doorStates.Except(doorStates).Count() != 0)
            {
                _doorStates = doorStates;
                // In multistate mode reader states come first, so reader [A] and door [D1] give
                // [A, D1]. Otherwise the door states alone become the state list.
                IEnumerable<string> states = IsMultistate ? _readerStates.Concat(_doorStates) : _doorStates;
                base.AssignStates(new List<string>(states));
            }
        }

        internal void AppendReaderStates(params string[] readerStates)
        {
            // Same change test as for doors, made against the merged list and the previous reader
            // states.
            if (readerStates.Except(_currentStates).Count() != 0 || _readerStates.Except(readerStates).Count() != 0)
            {
                _readerStates = readerStates;
                // Mirror of the door case: a unit that is not multistate shows only the reader
                // states.
                IEnumerable<string> states = IsMultistate ? _readerStates.Concat(_doorStates) : _readerStates;
                base.AssignStates(new List<string>(states));
            }
        }

        public override UnitType Type
        {
            get { return UnitType.Reader; }
        }
    }
}
