/*
 * Identifies the Modbus driver to the unit framework through fixed brand, model, version and owner
 * strings. It builds unit objects from their internal type names, mapping each of five Modbus type
 * strings to a unit class.
 */
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus.module.services;

internal sealed class ModbusFactory : UnitFactory<ModbusFactory>
{
    /// <summary>
    /// The logger and localizer go to the base class, which exposes the Logger used in CreateUnit.
    /// </summary>
    public ModbusFactory(ILogger<ModbusFactory> logger, IStringLocalizer<ModbusFactory> localizer) : base(logger, localizer) { }
    #region PROPERTIES

    public override string Brand => "Generic-protocols";
    public override string Model => "Modbus";
    public override string Version => "1.0.0";
    public override string ServiceOwner => "AX_MODBUS_ROOT";
    #endregion PROPERTIES

    #region OPERATORS

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        Logger.LogDebug(Driver.LogId, "Create {uid} with type {internalType}", uid, internalType);

        // Any internal type outside the five listed throws InvalidOperationException, so a tree
        // with an unknown node type cannot be built.
        IUnit newUnit = internalType switch
        {
            "AX_MODBUS_DEVICE" => new DeviceUnit(uid, name, settings),
            "AX_MODBUS_DISCRETE_INPUT_REGISTER" => new DiscreteInputRegisterUnit(uid, name, settings),
            "AX_MODBUS_INPUT_REGISTER" => new InputRegisterUnit(uid, name, settings),
            "AX_MODBUS_HOLDING_REGISTER" => new HoldingRegisterUnit(uid, name, settings),
            "AX_MODBUS_COIL_REGISTER" => new CoilRegisterUnit(uid, name, settings),
            _ => throw new InvalidOperationException("Bad tree structure")
        };

        return newUnit;
    }
    #endregion OPERATORS
}
