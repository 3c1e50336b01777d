/*
 * Creates the driver's units from their configured type names. Every recognised sensor type yields
 * an SsoiChild device with its uid, type, name and settings, plus the ClassDevices value from the
 * bound options. The type string is passed through unchanged, so each child keeps its kind. The
 * fixed Brand, Model, Version and ServiceOwner strings are the identity the factory reports.
 */
using dralaria.driver.integral.module.api;
using dralaria.driver.integral.module.consts;
using dralaria.driver.integral.module.devices.childs;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.integral.module.services;

public class IntegralFactory : UnitFactory<IntegralFactory>
{
    private readonly ILogger _logger;
    private readonly IOptions<IntegralOptions> _options;

    public override string Brand => "Chiptune";
    public override string Model => "SSOI \"Integral\"";
    public override string Version => "1.0.0.0";
    public override string ServiceOwner => "INTEGRAL_CONTROLLER";

    public IntegralFactory(ILogger<IntegralFactory> logger, IOptions<IntegralOptions> options, IStringLocalizer<IntegralFactory> stringLocalizer) : base(logger, stringLocalizer)
    {
        _logger = logger;
        _options = options;
    }

    /// <summary>
    /// Matches internalType exactly and case-sensitively. All ten cases build the same kind of
    /// child, so a new sensor type needs only a new case label in this method, while any unlisted
    /// name, including null, throws InvalidOperationException.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        _logger.LogDebug(PARAMS.LoggerID, $"Create {uid} with type {internalType}");

        switch (internalType)
        {
            case "ACCESS_CONTROL_SENSOR":
                return new SsoiChild(uid, internalType, name, UnitType.DEVICE, _options.Value.ClassDevices, settings);
            case "FIRE_ALARM_SENSOR":
                return new SsoiChild(uid, internalType, name, UnitType.DEVICE, _options.Value.ClassDevices, settings);
            case "GAS_ANALYSIS_SENSOR":
                return new SsoiChild(uid, internalType, name, UnitType.DEVICE, _options.Value.ClassDevices, settings);
            case "INTROSCOPY_SENSOR":
                return new SsoiChild(uid, internalType, name, UnitType.DEVICE, _options.Value.ClassDevices, settings);
            case "METAL_DETECTOR_SENSOR":
                return new SsoiChild(uid, internalType, name, UnitType.DEVICE, _options.Value.ClassDevices, settings);
            case "NEUTRON_PROBING_SENSOR":
                return new SsoiChild(uid, internalType, name, UnitType.DEVICE, _options.Value.ClassDevices, settings);
            case "RADIATION_MONITORING_SENSOR":
                return new SsoiChild(uid, internalType, name, UnitType.DEVICE, _options.Value.ClassDevices, settings);
            case "STEAM_DETECTOR_SENSOR":
                return new SsoiChild(uid, internalType, name, UnitType.DEVICE, _options.Value.ClassDevices, settings);
            case "VIDEO_SURVEILLANCE_SENSOR":
                return new SsoiChild(uid, internalType, name, UnitType.DEVICE, _options.Value.ClassDevices, settings);
            case "VEHICLE_INSPECTION_SYSTEM_SENSOR":
                return new SsoiChild(uid, internalType, name, UnitType.DEVICE, _options.Value.ClassDevices, settings);
            // Reached by any name not listed above, such as ACCESS_CONTROL or the lower-case
            // access_control_sensor, which stops creation of that unit.
            default:
                throw new InvalidOperationException("Bad tree structure");
        }
    }
}
