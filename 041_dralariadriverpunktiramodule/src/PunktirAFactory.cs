/*
 * Turns an internal type string into the matching concrete unit object of a Punktir-A device tree.
 * The uid, name and settings are passed to that unit unchanged, and the logger and string
 * localizer go to the base factory.
 */
using dralaria.driver.punktir_a.module.api.interfaces;
using dralaria.driver.punktir_a.module.models.tree;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.punktir_a.module;

public class PunktirAFactory : UnitFactory<PunktirAFactory>
{
    private readonly ILogger<IPunktirAApi> _logger;
    /// <summary>
    /// Identity values for this driver, exposed as overrides of the base factory's properties.
    /// </summary>
    public override string Brand => "Avgit";
    public override string Model => "Punktir-A";
    public override string Version => "1.0.0";
    public override string ServiceOwner => "AX_PUNKTIR_A_ROOT";


    public PunktirAFactory(ILogger<IPunktirAApi> logger, IStringLocalizer<PunktirAFactory> stringLocalizer)
        : base(logger, stringLocalizer)
    {
        _logger = logger;
    }


    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        // Matching is exact and case-sensitive. Any other string, including an empty one, throws
        // InvalidOperationException with no message.
        return internalType switch
        {
            "AX_PUNKTIR_A_SECURITY_SEGMENT" => new SecuritySegmentUnit(uid, name, settings),
            "AX_PUNKTIR_A_CONTROLLER_LINE" => new ControllersLine(uid, name, settings),
            "AX_PUNKTIR_A_SENSOR_LINE" => new SensorsLine(uid, name, settings),
            "AX_PUNKTIR_A_CONTROLLER" => new ControllerUnit(uid, name, settings),
            "AX_PUNKTIR_A_SCP_MODULE" => new ScpModuleUnit(uid, name, settings),
            "AX_PUNKTIR_A_SENSOR" => new SensorUnit(uid, name, settings),
            "AX_PUNKTIR_A_INPUT" => new InputUnit(uid, name, settings),
            "AX_PUNKTIR_A_OUTPUT" => new OutputUnit(uid, name, settings),
            _ => throw new InvalidOperationException()
        };
    }
}
