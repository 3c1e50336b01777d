/*
 * Represents a loop input of a device. Arm, disarm, reset and automation actions become
 * shleif-control commands; ON, OFF and CONTROL become CONTROLRELAY packets; and an analog reading
 * can be requested. Non-standard loop types (humidity or temperature) are registered with the
 * root's ADCHelper. They are taken out while any listed link-problem state is present and put back
 * once those states clear. The loop type is read from type_shleif on init and on each parameter
 * change. Events passing through are tagged with the id of the partition that includes this input.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
    class Input : DeviceChild
    {
        internal enum ShleifTypes
        {
            StandartShleif = 0,
            HumidityShleif = 1,
            TempShleif = 2
        }

        /// <summary>
        /// Set from type_shleif by changeTypeShleif; StandartShleif keeps the input out of the
        /// ADCHelper.
        /// </summary>
        internal ShleifTypes ShleifType
        {
            get;
            private set;
        }

        /// <summary>
        /// States that mark a link problem; whether any of them is present decides if the input
        /// stays registered with the ADCHelper.
        /// </summary>
        private static readonly IReadOnlyList<string> _linkBadStates = new List<string>() {
                "STATE0045",
                "STATE0112",
                "STATE0165",
                "STATE0187",
                "STATE0189",
                "STATE0190",
                "STATE0215",
                "STATE0222",
                "STATE0224",
                "STATE0250",
        };
        internal Input(Msg message, ILogger logger) : base(message, logger)
        {

        }

        protected override void onDelete()
        {
            base.onDelete();
            // Only non-standard loops are registered, so only they are removed and have their
            // analog parameters cleared, with delete_previous set to 1 and ANALOG.count set to 0.
            if (ShleifType != ShleifTypes.StandartShleif)
            {
                GetParent<OrionRoot>().ADCHelper.RemoveInput(this);
                SendMessage(new Msg(CoreType, CoreId, "ANALOG_PARAMS", "delete_previous<" + 1 + ">,ANALOG.count<" + 0 + ">"));
            }
        }

        /// <summary>
        /// The previous states are read before the base call replaces them.
        /// </summary>
        internal override void AssignStates(List<string> newStates)
        {
            bool prevContainBadState = _currentStates.Intersect(_linkBadStates).Any();
            base.AssignStates(newStates);

            bool currentContainBadState = newStates.Intersect(_linkBadStates).Any();

            //Удалить из-за "проблемного состояния"
            if (currentContainBadState && prevContainBadState == false)
            {
                GetParent<OrionRoot>().ADCHelper.RemoveInput(this);
                return;
            }
            //Добавить не из-за проблемных состояний
            if (prevContainBadState && currentContainBadState == false && ShleifType != ShleifTypes.StandartShleif)
            {
                GetParent<OrionRoot>().ADCHelper.AddInput(this);
            }

        }

        protected override void onInit(Msg message)
        {
            base.onInit(message);
            changeTypeShleif();
        }

        private void changeTypeShleif()
        {
            // Any value other than 0 counts as non-standard in the checks below.
            ShleifType = (ShleifTypes)DrarerexParams.GetParamAsInt32("type_shleif");

            if (ShleifType == ShleifTypes.StandartShleif)
            {
                GetParent<OrionRoot>().ADCHelper.RemoveInput(this);
                return;
            }

            // A non-standard loop is added only while none of its current states is a bad one;
            // otherwise AssignStates adds it once those states clear.
            if (_linkBadStates.Intersect(_currentStates).Any() == false)
            {
                GetParent<OrionRoot>().ADCHelper.AddInput(this);
            }
        }

        protected override void onSetParams(Msg oldParams)
        {
            base.onSetParams(oldParams);
            changeTypeShleif();
        }

        internal override DeviceListParser.ChildType OrionType
        {
            get { return DeviceListParser.ChildType.Input; }
        }

        internal override bool PreprocessMessageFromCoreOrion(Msg intellectMessage, int eventNumber, RPCStruct eventStruct)
        {
            // Searches every partition under the root. The first partition that includes this
            // input supplies partition_id, or an empty string is set when none does. False is
            // always returned.
            Partition partition = GetParent<OrionRoot>().FindFirstChild<Partition>(p => p.IsInputIncluded(this), true);
            intellectMessage.SetParam("partition_id",
                partition == null ? string.Empty : partition.CoreId);
            return false;
        }

        /// <summary>
        /// Which addresses are virtual depends on the parent device type. For PPK_VD the range is
        /// 20 to 170 with a last digit of 0 to 2, so 32 counts and 35 does not. For Modul4In the
        /// range is 20 to 119.
        /// </summary>
        internal override bool IsVirtualChild()
        {
            switch (GetParent<DeviceBase>().OrionDeviceType)
            {
                case (int)DeviceListParser.DeviceType.PPK_VD:
                    return Address >= 20 && Address <= 170 && Address % 10 <= 2;
                case (int)DeviceListParser.DeviceType.Modul4In:
                    return Address >= 20 && Address <= 119;
                default:
                    return Address >= 20 && Address <= 170 && Address % 10 <= 2 && GetParent<DeviceBase>().OrionDeviceType == (int)DeviceListParser.DeviceType.PPK_VD;
            }
        }

        protected override bool canNotBeCreatedManually()
        {
            // Virtual children may always be created manually; all other inputs follow the base
            // rule.
            if (IsVirtualChild())
            {
                return false;
            }
            return base.canNotBeCreatedManually();
        }

        /// <summary>
        /// Command 27, with this input's address as the zone number; the reply goes to ADCResult.
        /// </summary>
        internal OrionPacket GetRequestADCPacket()
        {
            return RsCommandHelper.GetRsCommandDevice("ADCResult", GetParent<DeviceBase>(),
                new CommandParams(27, "Запрос информации теле-измерения(АЦП)",
                    new CommandParam(1, "Номер шлейфа, зоны", false, 1, "Номер зоны 0-все зоны", new int[] { Address }),
                    new CommandParam(2, "Значение", true, 2, "Значение", new int[] { 0 })));
        }

        /// <summary>
        /// Command 19, carrying this input's address and the action code; the reply goes to
        /// RsCommandResult.
        /// </summary>
        protected OrionPacket getControlObjectsPacket(int action, string actionName)
        {
            return RsCommandHelper.GetRsCommandDevice("RsCommandResult", GetParent<DeviceBase>(),
                new CommandParams(19, "Управление шлейфами",
                    new CommandParam(1, "Номер шлейфа, зоны", false, 1, "Номер зоны 0-все зоны", new int[] { Address }),
                    new CommandParam(2, "Номер действия", true, 2, actionName, new int[] { action })));
        }

        /// <summary>
        /// The defaults give mask 1 and zero time and delay, which ON and OFF use with commands 1
        /// and 2.
        /// </summary>
        private void controlRelay(int command, ReactOperatorData operatorData, string actionName, int mask = 1, int time = 0, int delay = 0)
        {
            OrionPacket controlRelayPacket = new OrionPacket("CONTROLRELAY", true, new RPCStruct(
                    new RPCMember("MethodNameForAnswer", new RPCString("ControlRelayResult")),
                    new RPCMember("COMPORT", new RPCInt(GetParent<Port>().Address)),
                    new RPCMember("PKUADDRESS", new RPCInt(GetParent<Pult>().Address)),
                    new RPCMember("DEVICEADDRESS", new RPCInt(GetParent<DeviceBase>().Address)),
                    new RPCMember("AGGREGATEADDRESS", new RPCInt(Address)),
                    new RPCMember("COMMAND", new RPCInt(command)),
                    new RPCMember("MASKNUMBER", new RPCInt(mask)),
                    new RPCMember("CONTROLTIME", new RPCInt(time)),
                    new RPCMember("WAITTIME", new RPCInt(delay))
                ));
            AddReact(controlRelayPacket, actionName, operatorData, true);
        }

        protected override void onMessage(Msg message)
        {
            string doWhat = string.Empty;
            int accessControlCode = -1;

            ReactOperatorData operatorData = new ReactOperatorData(message);
            switch (message.Action)
            {
                case "DISARM":
                    accessControlCode = (int)rsCommandInputShleifControl.RS_INSHLEIF_DEL;
                    doWhat = "Снятие ШС";
                    break;
                case "GROUP_DISARM":
                    accessControlCode = (int)rsCommandInputShleifControl.RS_INSHLEIF_GROUP_DEL;
                    doWhat = "Групповое снятие";
                    break;
                case "ARM":
                    accessControlCode = (int)rsCommandInputShleifControl.RS_INSHLEIF_ADD;
                    doWhat = "Взятие ШС";
                    break;
                case "GROUP_ARM":
                    accessControlCode = (int)rsCommandInputShleifControl.RS_INSHLEIF_GROUP_ADD;
                    doWhat = "Групповое взятие";
                    break;
                case "RESET_ALARMS":
                    accessControlCode = (int)rsCommandInputShleifControl.RS_INSHLEIF_RESET_ALARM;
                    doWhat = "Сброс тревог";
                    break;
                case "AUTOMATIC_OFF":
                    accessControlCode = (int)rsCommandInputShleifControl.RS_INSHLEIF_OFF_AUTO;
                    doWhat = "Отключение автоматики";
                    break;
                case "AUTOMATIC_ON":
                    accessControlCode = (int)rsCommandInputShleifControl.RS_INSHLEIF_ON_AUTO;
                    doWhat = "Включение автоматики";
                    break;
                case "ON":
                    {
                        controlRelay(1, operatorData, "Включить");
                        return;
                    }
                case "OFF":
                    {
                        controlRelay(2, operatorData, "Выключить");
                        return;
                    }
                case "CONTROL":
                    {
                        int command = message.GetParamAsInt32("command");
                        int mask = message.GetParamAsInt32("mask");
                        int delay = message.GetParamAsInt32("delay");
                        int time = message.GetParamAsInt32("time");
                        // Commands 12 and 13 are dropped without any reaction. Other values are
                        // sent with the message's mask, time and delay.
                        if (command != 12 && command != 13)
                        {
                            controlRelay(command, operatorData, "Управление", mask, time, delay);
                        }
                        return;
                    }
                default: return;
            }

            // Reached only by the shleif-control cases, each of which sets both the code and the
            // description.
            AddReact(getControlObjectsPacket(accessControlCode, doWhat), doWhat, operatorData, true);
        }

        internal override TablesHelper.TableRaw GetTableRaw()
        {
            // PPK_VD inputs get their own row, with TYPE INPUT_VD and the extended device address;
            // all others use the base row.
            if (GetParent<DeviceBase>().OrionDeviceType == (int)DeviceListParser.DeviceType.PPK_VD)
            {
                return new TablesHelper.TableRaw(new List<TablesHelper.TableParam>() {
                        new TablesHelper.TableParam("ID", new RPCInt(OrionID)),
                        new TablesHelper.TableParam("DEVICEADDRESS", getAddressStructEx()),
                        new TablesHelper.TableParam("TYPE", new RPCInt((int)TablesHelper.TableType.INPUT_VD)),
                });
            }
            return base.GetTableRaw();
        }

        public override UnitType Type
        {
            get { return UnitType.Input; }
        }
    }

}
