/*
 * Block device that forwards WINK and SET_TIME messages to the system manager of its parent
 * StrelecSegment, passing itself. base.onMessage runs first, so the logical-address commands of
 * StrelecObjectWithLAddress are handled there before this switch, and any other action is ignored
 * here.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Класс для устройств блоков
    /// </summary>
    class StrelecDevice : StrelecObjectWithLAddress
    {
        internal StrelecDevice(Msg message, UnitType unitType) : base(message, unitType)
        {
        }

        protected override void onMessage(Msg msg)
        {
            base.onMessage(msg);
            switch (msg.Action)
            {
                case "WINK": 
                    {
                        GetParent<StrelecSegment>().SystemManager.Wink(this);
                        break;
                    }
                case "SET_TIME":
                    {
                        GetParent<StrelecSegment>().SystemManager.SetTime(this);
                        break;
                    }
            }
        }
    }
}
