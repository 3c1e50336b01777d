/*
 * Output group object that turns four message actions into GroupOutputsCommand values and hands
 * each one, with the group itself, to the system manager of the parent StrelecSegment. The base
 * handler runs first, so the handling in StrelecBaseUnionObject and its bases happens before the
 * command is sent. An action outside the four is left to the bases only.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;
using static RunModule.talnemex_run.Communication.DeviceManager;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Класс для объекта: Группа выходов
    /// </summary>
    class StrelecGroupOutputs : StrelecBaseUnionObject
    {
        public StrelecGroupOutputs(Msg message, UnitType unitType) : base(message, unitType)
        {
        }

        protected override void onMessage(Msg msg)
        {
            base.onMessage(msg);
            switch (msg.Action)
            {
                case "ACTIVATE":
                    {
                        // The four cases differ only in the GroupOutputsCommand value; the system
                        // manager receives the group object itself, not an address.
                        GetParent<StrelecSegment>().SystemManager.ManagementGroupOutput(this, GroupOutputsCommand.Activate);
                        break;
                    }
                case "DEACTIVATE":
                    {
                        GetParent<StrelecSegment>().SystemManager.ManagementGroupOutput(this, GroupOutputsCommand.Deactivate);
                        break;
                    }
                case "START_ALL_RELAY":
                    {
                        GetParent<StrelecSegment>().SystemManager.ManagementGroupOutput(this, GroupOutputsCommand.StartAllRelay);
                        break;
                    }
                case "STOP_ALL_RELAY":
                    {
                        GetParent<StrelecSegment>().SystemManager.ManagementGroupOutput(this, GroupOutputsCommand.StopAllRelay);
                        break;
                    }
            }
        }
    }
}
