/*
 * Root object that can only be restored from a stored unit. Its default name is a fixed,
 * unlocalized literal.
 */
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.beltano.models
{
    public record RusbuardObjectRoot : BeltanoObjectBase
    {
        /// <summary>
        /// Reading InternalType always throws NotSupportedException.
        /// </summary>
        public override string InternalType => throw new NotSupportedException();

        public RusbuardObjectRoot(IUnit unit)
            : base(unit)
        {

        }

        protected override string getDefaultName(IStringLocalizer localizer)
        {
            return "BeltaNo";
        }
    }
}
