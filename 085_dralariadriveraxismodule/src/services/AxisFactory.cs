/*
 * Builds driver units for one brand by choosing a unit class and a UnitType from the internal type
 * string the caller passes in. The logger and localizer go to the base UnitFactory. Brand, Model,
 * Version and ServiceOwner return fixed identity strings.
 */
using dralaria.primitives.consts;

namespace dralaria.driver.axis.module.services;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using dralaria.lib.driver.abstraction;
using dralaria.driver.axis.module.devices.childs;
using dralaria.primitives.poco.interfaces;

public class AxisFactory : UnitFactory<AxisFactory>
{
    
    public override string Brand => "Axis";
    public override string Model => "Entry Manager";
    public override string Version => "1.0.0";
    public override string ServiceOwner => "AXIS_SYSTEM";

    private readonly ILogger _logger;
    
    public AxisFactory(ILogger<AxisFactory> logger, IStringLocalizer<AxisFactory> stringLocalizer) : base(logger, stringLocalizer)
    {
        _logger = logger;
    }

    /// <summary>
    /// Each case passes uid, internalType, name and settings through unchanged, with settings
    /// possibly null, and adds only the mapped UnitType. For example, "AX_AXIS_DOOR" yields a
    /// DoorUnit typed as Lock. Any other string throws InvalidOperationException, including a match
    /// in different casing, because the switch compares strings exactly.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings? settings)
    {
        return internalType switch
        {
            "AX_AXIS_CONTROLLER" => new AccessControllerUnit(uid, internalType, name, UnitType.Controller, settings),
            "AX_AXIS_ACCESS_POINT" => new AccessPointUnit(uid, internalType, name, UnitType.Reader, settings),
            "AX_AXIS_DOOR" => new DoorUnit(uid, internalType, name, UnitType.Lock, settings),
            "AX_AXIS_IDPOINT" => new IdpointUnit(uid, internalType, name, UnitType.AuthenticationUnit, settings),
            _ => throw new InvalidOperationException("Bad tree structure")
        };
    }
}
