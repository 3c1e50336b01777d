/*
 * Partition group object that keeps a list of (type, id) links read from its parameters and turns
 * ARM, DISARM, RESET, REARM and DISARM_DURESS messages into PartitionCommand values. How a command
 * goes out depends on CoreType. A global group resolves its links to local partition groups under
 * the parent StrelecSystem and sends one command per distinct segment and address. A local group
 * sends straight to its own segment. The links are rebuilt on init and on every parameter change.
 */
using DRAREREX.Misc;
using dralaria.primitives.consts;
using System.Collections.Concurrent;
using System;
using static RunModule.talnemex_run.Communication.DeviceManager;
using CSharpRunUtils.IntellectTree;
using System.Linq;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Класс для объекта: Группа разделов
    /// </summary>
    class StrelecGroupPartitions : StrelecObject
    {
        /// <summary>
        /// Pairs of link type and link id; only the id is compared when a global group looks for
        /// its local groups.
        /// </summary>
        internal BlockingCollection<Tuple<string, string>> Links { get; private set; }

        public StrelecGroupPartitions(Msg message, UnitType unitType) : base(message, unitType)
        {
            _state = new ObjectState();
            Links = new BlockingCollection<Tuple<string, string>>();
        }

        protected override void onInit(Msg msg)
        {
            base.onInit(msg);
            setParams(msg);
        }
        protected override void onSetParams(Msg oldParams)
        {
            base.onSetParams(oldParams);
            setParams(DrarerexParams);
        }

        void setParams(Msg msg)
        {
            // A fresh collection replaces the old one, so links dropped from the parameters do not
            // linger; with a count of zero the loop does not run and the list is empty.
            Links = new BlockingCollection<Tuple<string, string>>();
            var count = msg.GetParamAsInt32("LINKS.type.count");
            for (int i = 0; i < count; i++)
            {
                var type = msg.GetParam($"LINKS.type.{i}");
                var id = msg.GetParam($"LINKS.id.{i}");
                Links.Add(Tuple.Create(type, id));
            }
        }

        protected override void onMessage(Msg msg)
        {
            base.onMessage(msg);
            switch (msg.Action)
            {
                case "ARM":
                    {
                        executeCommand(PartitionCommand.Arm);
                        break;
                    }
                case "DISARM":
                    {
                        executeCommand(PartitionCommand.Disarm);
                        break;
                    }
                case "RESET":
                    {
                        executeCommand(PartitionCommand.Reset);
                        break;
                    }
                case "REARM":
                    {
                        executeCommand(PartitionCommand.Rearm);
                        break;
                    }
                case "DISARM_DURESS":
                    {
                        executeCommand(PartitionCommand.DisarmDuress);
                        break;
                    }
            }
        }

        void executeCommand(PartitionCommand command)
        {
            if (CoreType == "TALNEMEX_GLOBAL_GROUP_PART")
            {
                var unit = GetParent<StrelecSystem>();
                var links = Links.ToList();
                var userDevices = new System.Collections.Generic.List<Tuple<StrelecSegment, short>>();
                foreach (var link in links)
                {
                    // A match needs the local CoreType and a CoreId equal to the link id; a link
                    // with no such group is skipped silently.
                    var localGroupPartition = unit.FindFirstChild<StrelecGroupPartitions>(p => p.CoreType == "TALNEMEX_LOCAL_GROUP_PART" && p.CoreId == link.Item2, true);
                    if(localGroupPartition != null)
                    {
                        userDevices.Add(Tuple.Create(localGroupPartition.GetParent<StrelecSegment>(), localGroupPartition.Address));
                    }
                }
                // Distinct uses tuple equality, so links that lead to the same segment and address
                // give one call. For example, links to ids A, B, A, where A sits at address 3 in
                // segment S and B is not found, give [(S,3),(S,3)] and a single command.
                Enumerable.Distinct(userDevices).ToList().ForEach(x => x.Item1.SystemManager.ManagementPartition(this, x.Item2, true, command));
                return;
            }
            if (CoreType == "TALNEMEX_LOCAL_GROUP_PART")
            {
                // A local group sends its own Address; any other CoreType sends nothing. Both
                // branches pass true where a single partition passes false.
                GetParent<StrelecSegment>().SystemManager.ManagementPartition(this, Address, true, command);
                return;
            }
        }
        
        /// <summary>
        /// Получить состояние
        /// </summary>
        public ObjectState GetState()
        {
            return _state.Clone();
        }
    }
}
