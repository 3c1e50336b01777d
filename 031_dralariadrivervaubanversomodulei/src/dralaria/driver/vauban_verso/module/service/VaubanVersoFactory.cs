/*
 * Turns a unit's internal type string into a unit object for the Vauban VERSO driver. The server
 * type becomes the driver root, and the controller, door and reader types become devices.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vauban_verso.module.service;

internal class VaubanVersoFactory : UnitFactory<VaubanVersoFactory>
{
    public override string Brand => "Vauban";

    public override string Model => "VERSO";

    public override string Version => "1.0.0";

    public override string ServiceOwner => "VAUBAN_SERVER";

    public VaubanVersoFactory(ILogger<VaubanVersoFactory> logger, IStringLocalizer<VaubanVersoFactory> stringLocalizer)
      : base(logger, stringLocalizer)
  {
    }

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        Logger.LogDebug("Create " + uid + " with type " + internalType);
        // For example, internalType "VAUBAN_READER" yields a DEVICE unit with the given uid, name
        // and settings. Any other string, including a case variant such as "vauban_reader", throws
        // "Bad tree structure".
        return internalType switch
        {
            // Server
            "VAUBAN_SERVER" => new IxrarenUnit(uid, internalType, name, UnitType.DriverRoot, settings),
            // Device
            "VAUBAN_CONTROLLER" => new IxrarenUnit(uid, internalType, name, UnitType.DEVICE, settings),
            "VAUBAN_DOOR" => new IxrarenUnit(uid, internalType, name, UnitType.DEVICE, settings),
            "VAUBAN_READER" => new IxrarenUnit(uid, internalType, name, UnitType.DEVICE, settings),
            _ => throw new InvalidOperationException("Bad tree structure")
        };
    }
}
