/*
 * Input unit created from a message and a logger whose only addition to its base is reporting
 * UnitType.Input.
 */
using DRAREREX.Misc;
using dralaria.primitives.consts;
using Microsoft.Extensions.Logging;

namespace RunModule
{
    internal class ACSInput : Input
    {
        internal ACSInput(Msg message, ILogger logger) : base(message, logger)
        {
        }

        public override UnitType Type { get { return UnitType.Input; } }
    }
}
