/*
 * Builds driver units from an internal type string. It reports fixed brand, model, version and
 * service owner strings through the base UnitFactory overrides. The mapping converters call
 * CreateUnit with the uid, name and settings they have prepared, so this switch decides the unit
 * class and UnitType of every mapped controller and device.
 */
using Microsoft.Extensions.Logging;
using dralaria.driver.vault.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.vault.service;

public class VaultFactory: UnitFactory<VaultFactory>
{
    public VaultFactory(ILogger<VaultFactory> logger, IStringLocalizer<VaultFactory> stringLocalizer) : base(logger, stringLocalizer) {}

    public override string Brand => "ASSA-ABLOY";
    public override string Model => "VAULT-NEXT";
    public override string Version => "1.0.0";
    public override string ServiceOwner => "VAULT_ROOT";

    /// <summary>
    /// Unknown internal types never fail; they become Other units that keep the given
    /// internalType string.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        // Matching is exact and case-sensitive. VAULT_DEVICE gives a Device typed CONTROLLER,
        // while the access point, input and output types give plain IxrarenUnit objects typed
        // DEVICE, INPUT and OUTPUT. A differently cased string such as "vault_input" falls through
        // to Other.
        return internalType switch
        {
            "VAULT_DEVICE" => new Device(uid, "VAULT_DEVICE", name, UnitType.CONTROLLER, settings),
            "VAULT_ACCESS_POINT" => new IxrarenUnit(uid, "VAULT_ACCESS_POINT", name, UnitType.DEVICE, settings),
            "VAULT_INPUT" => new IxrarenUnit(uid, "VAULT_INPUT", name, UnitType.INPUT, settings),
            "VAULT_OUTPUT" => new IxrarenUnit(uid, "VAULT_OUTPUT", name, UnitType.OUTPUT, settings),
            _ => new IxrarenUnit(uid, internalType, name, UnitType.Other, settings)
        };
    }
}
