/*
 * Models a group of partitions. Operator actions arm or disarm the group, or start and stop fire
 * extinguishing in it, always by the group's address. The group's configuration is mirrored in the
 * PartGroups table: init, parameter changes and deletion each queue an Insert, Update or Delete of
 * its row, unless the root runs the Collaboration algorithm. The row's OBJECTS list is resolved
 * from the PARTS member ids against the partitions found under the root. On insert and delete an
 * empty partition list is passed, so no members are resolved then.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
    class Group : OrionTreeBase
    {
        internal Group(Msg message, ILogger logger) : base(message, logger)
        {
        }

        /// <summary>
        /// The group's address serves as its Orion id, and getAddress reads that address from the
        /// address parameter.
        /// </summary>
        internal override int OrionID
        {
            get { return Address; }
        }

        protected override int getAddress(Msg message)
        {
            return message.GetParamAsInt32("address");
        }

        /// <summary>
        /// Multistate only when the setting equals exactly 1.
        /// </summary>
        internal override bool IsMultistate
        {
            get { return DrarerexParams.GetParamAsInt32("multistate") == 1; }
        }

        /// <summary>
        /// Resolves the member list stored as PARTS.id.count and PARTS.id.0..n-1 into partitions;
        /// ids with no matching partition are skipped. A missing count parameter means no members.
        /// </summary>
        private List<Partition> parsePartitionSync(IEnumerable<Partition> allPartitions)
        {
            List<Partition> outputPartitions = new List<Partition>();
            string name = "PARTS";
            int childCount = DrarerexParams.GetParamAsInt32(string.Format("{0}.id.count", name));
            for (int i = 0; i < childCount; i++)
            {
                string childId = DrarerexParams.GetParam(string.Format("{0}.id.{1}", name, i));
                // The first partition with a matching CoreId is taken, and the output keeps the
                // order of the PARTS indices.
                Partition p = allPartitions.FirstOrDefault(c => c.CoreId == childId);
                if (p != null)
                {
                    outputPartitions.Add(p);
                }
            }
            return outputPartitions;
        }

        /// <summary>
        /// In Collaboration mode no table packet is queued at all. Otherwise the reaction is queued
        /// without operator data.
        /// </summary>
        private void modifyTable(OrionRoot root, List<Partition> allPartitions, TablesHelper.TableData.Actions action)
        {
            if (root.Algorithm != OrionRoot.ModuleAlgorithms.Collaboration)
            {
                AddReact(TablesHelper.GetRefreshTablesPacket(new TablesHelper.TableData(action, "PartGroups", GetTableRaw(allPartitions))), "обновление таблицы групп разделов", null, false);
            }
        }

        protected override void onInit(Msg message)
        {
            base.onInit(message);

            OrionRoot root = GetParent<OrionRoot>();
            // Before the root reports InitsReceived, init queues no table row from here.
            if (root.InitsReceived)
            {
                modifyTable(root, new List<Partition>(), TablesHelper.TableData.Actions.Insert);
            }
        }

        protected override void onSetParams(Msg oldParams)
        {
            base.onSetParams(oldParams);
            OrionRoot root = GetParent<OrionRoot>();
            // Update passes every partition under the root, so the member list can be resolved
            // against them.
            modifyTable(root, root.FindAllChildren<Partition>(c => true, true), TablesHelper.TableData.Actions.Update);
        }

        protected override void onDelete()
        {
            modifyTable(GetParent<OrionRoot>(), new List<Partition>(), TablesHelper.TableData.Actions.Delete);
        }


        protected override void onMessage(Msg message)
        {
            string doWhat = string.Empty;
            OrionPacket packet = null;

            // Unknown actions return without a reaction; the four known actions address the group
            // by its address.
            switch (message.Action)
            {
                case "ARM":
                    packet = Utils.GetControlObjectsPacket("GROUPRZD", "ARM", Address);
                    doWhat = "Постановка группы разделов на охрану";
                    break;
                case "DISARM":
                    packet = Utils.GetControlObjectsPacket("GROUPRZD", "DISARM", Address);
                    doWhat = "Снятие группы разделов с охраны";
                    break;
                case "FIRE_GUARD_START":
                    packet = Utils.GetFGLaunchPacket(Address, "Start");
                    doWhat = "Старт пожаротушения в группе разделов";
                    break;
                case "FIRE_GUARD_STOP":
                    packet = Utils.GetFGLaunchPacket(Address, "Stop");
                    doWhat = "Остановка пожаротушения в группе разделов";
                    break;
                default: return;
            }
            AddReact(packet, doWhat, new ReactOperatorData(message), true);
        }

        /// <summary>
        /// Row layout: ID and INDEX both come from the address, NAME comes from the name parameter,
        /// and OBJECTS holds one struct with an ID for each resolved partition.
        /// </summary>
        internal TablesHelper.TableRaw GetTableRaw(List<Partition> allPartitions)
        {
            List<TablesHelper.TableParam> partitionGroups = new List<TablesHelper.TableParam>() {
                    new TablesHelper.TableParam("ID", new RPCInt(OrionID)),
                    new TablesHelper.TableParam("INDEX", new RPCInt(Address)),
                    new TablesHelper.TableParam("NAME", new RPCString(DrarerexParams.GetParam("name"))),
                    new TablesHelper.TableParam("OBJECTS", new RPCArray(parsePartitionSync(allPartitions).Select(ip => new RPCStruct(
                            new RPCMember("ID", new RPCInt(ip.OrionID))
                        )))),
                };
            return new TablesHelper.TableRaw(partitionGroups);
        }

        /// <summary>
        /// Identifies this group as a GROUPRZD item by its id.
        /// </summary>
        public RPCStruct GetTranslateEventsStruct()
        {
            return new RPCStruct(

                            new RPCMember("ID", new RPCInt(OrionID)),
                            new RPCMember("ITEMTYPE", new RPCInt((int)TablesHelper.TableType.GROUPRZD))
                            );
        }

        public override UnitType Type
        {
            get { return UnitType.GroupArea; }
        }
    }
}
