using dralaria.driver.modbus_slave.module.api;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus_slave.module.services;

public class ModbusSlaveFactory : UnitFactory<ModbusSlaveFactory>
{
    public override string Brand => "Generic-protocols";
    public override string Model => "ModbusSlave";
    public override string Version => "1.0.0";
    /// <summary>
    /// Must match the root entry in GetUnitType.
    /// </summary>
    public override string ServiceOwner => "AX_MODBUS_SLAVE_ROOT";

    //** Constructor **

    public ModbusSlaveFactory(ILogger<IModbusSlaveApi> logger, IStringLocalizer<ModbusSlaveFactory> stringLocalizer) :
        base(logger, stringLocalizer)
    {
    }

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        // The unit kind is derived from the internal type string, so a name missing from
        // GetUnitType yields UnitType.Undefined rather than an error.
        return new IxrarenUnit(uid, internalType, name, GetUnitType(internalType), settings);
    }

    /// <summary>
    /// Maps each known internal type to its unit kind; any other string, including an empty one,
    /// gives UnitType.Undefined.
    /// </summary>
    internal static UnitType GetUnitType(string internalType)
    {
        return internalType switch
        {
            "AX_MODBUS_SLAVE_ROOT" => UnitType.Root,
            "AX_MODBUS_SLAVE_DEVICE" => UnitType.Controller,
            "AX_MODBUS_SLAVE_HOLDING_REGISTER" => UnitType.MemoryStorage,
            _ => UnitType.Undefined
        };
    }
}
