/*
 * Wraps ModbusFunctionCode values in two record structs, one for reads and one for single writes,
 * so a request record only holds a code its TryParse accepted. TryParse casts the raw byte to the
 * enum, maps the one supported code to an instance and reports success by comparing with default.
 */
namespace dralaria.driver.modbus_slave.module.transport;

public readonly record struct ModbusReadFunction
{
    public static readonly ModbusReadFunction ReadHoldingRegisters = new(ModbusFunctionCode.ReadHoldingRegisters);

    public ModbusReadFunction(ModbusFunctionCode Code)
    {
        this.Code = Code;
    }

    public ModbusFunctionCode Code { get; init; }

    public void Deconstruct(out ModbusFunctionCode Code)
    {
        Code = this.Code;
    }

    public static bool TryParse(byte code, out ModbusReadFunction func)
    {
        var parsed = (ModbusFunctionCode)code;
        func = parsed switch
        {
            ModbusFunctionCode.ReadHoldingRegisters => new ModbusReadFunction(parsed),
            _ => default
        };

        // On a mismatch func stays default, whose Code is the enum's zero value, so the comparison
        // tells the two outcomes apart.
        return func != default;
    }
}

public readonly record struct ModbusWriteSingleFunction
{
    public static readonly ModbusWriteSingleFunction WriteSingleRegister = new(ModbusFunctionCode.WriteSingleRegister);

    public ModbusWriteSingleFunction(ModbusFunctionCode Code)
    {
        this.Code = Code;
    }

    public ModbusFunctionCode Code { get; init; }

    public void Deconstruct(out ModbusFunctionCode Code)
    {
        Code = this.Code;
    }

    public static bool TryParse(byte code, out ModbusWriteSingleFunction func)
    {
        var parsed = (ModbusFunctionCode)code;
        func = parsed switch
        {
            ModbusFunctionCode.WriteSingleRegister => new ModbusWriteSingleFunction(parsed),
            _ => default
        };

        // The success test works the same way as in the read struct.
        return func != default;
    }
}
