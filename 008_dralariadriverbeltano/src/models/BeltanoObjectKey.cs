/*
 * Represents an access key as an object with a fixed internal type, built from driver info or a
 * stored unit, with no extra fields.
 */
using dralaria.driver.beltano.grpc.common;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.beltano.models
{
    public record BeltanoObjectKey : BeltanoObjectBase
    {
        public override string InternalType => "AX_BELTANO_KEY";

        public BeltanoObjectKey(LDriverFullInfo driverInfo)
            : base(driverInfo.Id, driverInfo.Name)
        {

        }

        public BeltanoObjectKey(IUnit unit)
            : base(unit)
        {

        }

        protected override string getDefaultName(IStringLocalizer localizer)
        {
            // The interpolation only returns the localized text as a plain string.
            return $"{localizer["object_key"]}";
        }
    }
}
