/*
 * Access-control relay unit that keeps all Relay behaviour unchanged and only reports its unit
 * type as Relay.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;

namespace RunModule
{
    class ACSRelay : Relay
    {
        internal ACSRelay(Msg message, ILogger logger) : base(message, logger)
        {
        }

        public override UnitType Type
        {
            get
            {
                return UnitType.Relay;
            }
        }
    }
}
