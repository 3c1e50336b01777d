/*
 * Partition object that maps ARM, DISARM, RESET, REARM and DISARM_DURESS messages to
 * PartitionCommand values. It sends each one to the parent segment's system manager along with
 * itself and its own Address. The base handler runs first, and other actions are left to the
 * bases.
 */
using dralaria.primitives.consts;
using static RunModule.talnemex_run.Communication.DeviceManager;
using DRAREREX.Misc;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Класс: Раздел
    /// </summary>
    class StrelecPartition : StrelecBaseUnionObject
    {
        internal StrelecPartition(Msg message, UnitType unitType) : base(message, unitType)
        {
        }

        protected override void onMessage(Msg msg)
        {
            base.onMessage(msg);
            switch (msg.Action)
            {
                case "ARM":
                    {
                        // The third argument is false here, while a partition group sends true for
                        // the same commands; the address is always this partition's own Address.
                        GetParent<StrelecSegment>().SystemManager.ManagementPartition(this, Address, false, PartitionCommand.Arm);
                        break;
                    }
                case "DISARM":
                    {
                        GetParent<StrelecSegment>().SystemManager.ManagementPartition(this, Address, false, PartitionCommand.Disarm);
                        break;
                    }
                case "RESET":
                    {
                        GetParent<StrelecSegment>().SystemManager.ManagementPartition(this, Address, false, PartitionCommand.Reset);
                        break;
                    }
                case "REARM":
                    {
                        GetParent<StrelecSegment>().SystemManager.ManagementPartition(this, Address, false, PartitionCommand.Rearm);
                        break;
                    }
                case "DISARM_DURESS":
                    {
                        GetParent<StrelecSegment>().SystemManager.ManagementPartition(this, Address, false, PartitionCommand.DisarmDuress);
                        break;
                    }
            }
        }
    }
}
