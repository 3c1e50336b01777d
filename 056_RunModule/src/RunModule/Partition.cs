/*
 * Models a partition. Operator actions arm or disarm it, or start and stop fire extinguishing in
 * it, by the partition's address. Its configuration is mirrored into the Parts table: init,
 * parameter changes and deletion queue an Insert, Update or Delete of the row unless the root runs
 * Collaboration. Members are parsed from the INPUTS, RELAYS and READERS settings against the
 * matching device children under the root. The linked inputs are cached so that Input can ask, for
 * each event, whether it belongs to this partition.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;


namespace RunModule
{
    class Partition : OrionTreeBase
    {
        /// <summary>
        /// Cached inputs from the INPUTS setting. It is null until first needed, and each parameter
        /// change refills it.
        /// </summary>
        private List<DeviceChild> _linkedInputs;

        internal Partition(Msg message, ILogger logger) : base(message, logger)
        {
            _linkedInputs = null;
        }

        internal override int OrionID
        {
            get { return Address; }
        }

        protected override int getAddress(Msg message)
        {
            return message.GetParamAsInt32("address");
        }

        /// <summary>
        /// Multistate only when the setting equals 1.
        /// </summary>
        internal override bool IsMultistate
        {
            get { return DrarerexParams.GetParamAsInt32("multistate") == 1; }
        }

        /// <summary>
        /// Sends the packet through the given writer, awaits the answer and returns what
        /// checkAnswerAndNotify reports for it.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> control(Transport.WriteDelegate writer, ReactOperatorData operatorData, OrionPacket packet, string action)
        {
            OrionPacket answer = await writer(packet, default);
            return checkAnswerAndNotify(answer, action, operatorData, true);
        }

        protected override void onMessage(Msg message)
        {
            string doWhat = "";
            OrionPacket packet = null;

            switch (message.Action)
            {
                case "ARM":
                    packet = Utils.GetControlObjectsPacket("RZD", "ARM", Address);
                    doWhat = "Постановка раздела на охрану";
                    break;
                case "DISARM":
                    packet = Utils.GetControlObjectsPacket("RZD", "DISARM", Address);
                    doWhat = "Снятие раздела с охраны";
                    break;
                case "FIRE_GUARD_START":
                    packet = Utils.GetFGLaunchPacket(Address, "Start");
                    doWhat = "Старт пожаротушения в разделе";
                    break;
                case "FIRE_GUARD_STOP":
                    packet = Utils.GetFGLaunchPacket(Address, "Stop");
                    doWhat = "Остановка пожаротушения в разделе";
                    break;
                default: return;
            }
            AddReact(packet, doWhat, new ReactOperatorData(message), true);
        }
        private void modifyTable(OrionRoot root, List<DeviceChild> allDeviceChildren, TablesHelper.TableData.Actions action)
        {
            if (root.Algorithm != OrionRoot.ModuleAlgorithms.Collaboration)
            {
                AddReact(TablesHelper.GetRefreshTablesPacket(new TablesHelper.TableData(action, "Parts", GetTableRaw(allDeviceChildren))), "обновление таблицы разделов", null, false);
            }
        }

        protected override void onInit(Msg message)
        {
            base.onInit(message);

            OrionRoot root = GetParent<OrionRoot>();
            if (root.InitsReceived)
            {
                // Inserts with an empty child list, so OBJECTS is empty in the inserted row; an
                // Update from onSetParams passes the actual children.
                modifyTable(root, new List<DeviceChild>(), TablesHelper.TableData.Actions.Insert);
            }
        }

        protected override void onSetParams(Msg oldParams)
        {
            base.onSetParams(oldParams);

            OrionRoot root = GetParent<OrionRoot>();
            // Refreshes the input cache before the Update, so IsInputIncluded reflects the new
            // settings.
            _linkedInputs = Utils.ParseSyncLib(DrarerexParams,
                                               root.FindAllChildren<DeviceChild>(c => true, true).FindAll(c => c is Input || c is ACSInput),
                                               "INPUTS", "input_type", "input_id");
            modifyTable(root, root.FindAllChildren<DeviceChild>(c => true, true), TablesHelper.TableData.Actions.Update);
        }

        internal bool IsInputIncluded(Input input)
        {
            // Built lazily for partitions whose parameters have not changed since creation.
            if (_linkedInputs == null)
            {
                _linkedInputs = Utils.ParseSyncLib(DrarerexParams,
                                                    GetParent<OrionRoot>().FindAllChildren<DeviceChild>(c => true, true).FindAll(c => c is Input || c is ACSInput),
                                                    "INPUTS", "input_type", "input_id");
            }
            return _linkedInputs.Contains(input);
        }

        protected override void onDelete()
        {
            modifyTable(GetParent<OrionRoot>(), new List<DeviceChild>(), TablesHelper.TableData.Actions.Delete);
        }

        /// <summary>
        /// OBJECTS lists inputs, then relays, then readers, each as an ID and a TYPE. CONFIG comes
        /// from the secure setting.
        /// </summary>
        internal TablesHelper.TableRaw GetTableRaw(List<DeviceChild> allDeviceChildren)
        {
            List<DeviceChild> children = Utils.ParseSyncLib(DrarerexParams,
                                                            allDeviceChildren.FindAll(c => c is Input || c is ACSInput),
                                                             "INPUTS", "input_type", "input_id");
            children.AddRange(Utils.ParseSyncLib(DrarerexParams,
                                                 allDeviceChildren.FindAll(c => c is Relay || c is ACSRelay),
                                                 "RELAYS", "relay_type", "relay_id"));
            children.AddRange(Utils.ParseSyncLib(DrarerexParams,
                                                 allDeviceChildren.FindAll(c => c is Reader || c is ACSReader),
                                                 "READERS", "reader_type", "reader_id"));
            RPCArray children2 = new RPCArray(children.Select(ic => new RPCStruct(
                new RPCMember("ID", new RPCInt(ic.OrionID)),
                new RPCMember("TYPE", new RPCInt((int)ic.OrionType))
                    )));
            TablesHelper.TableRaw table = new TablesHelper.TableRaw(new List<TablesHelper.TableParam>() {
                    new TablesHelper.TableParam("ID", new RPCInt(OrionID)),
                    new TablesHelper.TableParam("INDEX", new RPCInt(Address)),
                    new TablesHelper.TableParam("NAME", new RPCString(DrarerexParams.GetParam("name"))),
                    new TablesHelper.TableParam("CONFIG", new RPCInt(DrarerexParams.GetParamAsInt32("secure"))),
                    new TablesHelper.TableParam("OBJECTS", children2),
                });

            return table;
        }

        /// <summary>
        /// Identifies this partition as an RZD item by its id.
        /// </summary>
        public RPCStruct GetTranslateEventsStruct()
        {
            return new RPCStruct(

                            new RPCMember("ID", new RPCInt(OrionID)),
                            new RPCMember("ITEMTYPE", new RPCInt((int)TablesHelper.TableType.RZD))
                            );
        }

        public override UnitType Type
        {
            get { return UnitType.Area; }
        }
    }
}
