/*
 * Stands in for an object that could not be resolved, built from driver info or a unit, with a
 * localized default name and a fixed internal type.
 */
using dralaria.driver.beltano.grpc.common;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.beltano.models;

public record BeltanoObjectUnresolved : BeltanoObjectBase
{
    /// <summary>
    /// The default name comes from the localizer key "object_unresolved".
    /// </summary>
    protected override string getDefaultName(IStringLocalizer localizer)
    {
        return (string)localizer["object_unresolved"];
    }

    public BeltanoObjectUnresolved(LDriverFullInfo driverInfo )
        : base(driverInfo.Id, new NullableString())
    {
    }

    public BeltanoObjectUnresolved(primitives.poco.interfaces.IUnit unit)
        : base(unit)
    {
    }

    public override string InternalType => "AX_BELTANO_UNRESOLVED";
}
