/*
 * Represents a tourniquet object with a fixed internal type. It is built from driver info, using
 * its id and name, or from a stored unit, and has a localized default name.
 */
using dralaria.driver.beltano.grpc.common;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.beltano.models;

public record BeltanoObjectTourniquet : BeltanoObjectBase
{
    public override string InternalType => "AX_BELTANO_TOURNIQUET";
    
    public BeltanoObjectTourniquet(LDriverFullInfo driverInfo)
        : base(driverInfo.Id, driverInfo.Name)
    {
    }
    
    public BeltanoObjectTourniquet(IUnit unit)
        : base(unit)
    {
    }
    
    protected override string getDefaultName(IStringLocalizer localizer)
    {
        return localizer["object_tourniquet"];
    }
}
