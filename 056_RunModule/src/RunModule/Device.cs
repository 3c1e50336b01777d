/*
 * Generic device unit whose behaviour all comes from DeviceBase; it reports itself as
 * SUB_CONTROLLER.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;

namespace RunModule
{
    class Device : DeviceBase
    {
        internal Device(Msg message, ILogger logger) : base(message, logger)
        {
        }

        public override UnitType Type
        {
            get { return UnitType.SUB_CONTROLLER; }
        }
    }
}
