/*
 * Represents a door as an object with a fixed internal type. It is built either from driver info,
 * taking its id and name, or from a stored unit, and its default name comes from the localizer.
 */
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.module.extensions;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.beltano.models;

public record BeltanoObjectDoor : BeltanoObjectBase
{
    public override string InternalType => "AX_BELTANO_DOOR";

    public BeltanoObjectDoor(LDriverFullInfo driverInfo)
        : base(driverInfo.Id, driverInfo.Name)
    {
    }

    public BeltanoObjectDoor(IUnit unit)
        : base(unit)
    {
    }

    protected override string getDefaultName(IStringLocalizer localizer)
    {
        return localizer["object_door"];
    }
}
