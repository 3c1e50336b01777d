/*
 * Maps register units to their Modbus register space and address range, choosing by the unit's
 * interface type; unknown register types throw CoreException.
 */
using dralaria.driver.modbus.module.api.models;
using NModbus;
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.driver.modbus.module.consts;
using System.Dynamic;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.modbus.module.extensions;

internal static class UnitExtensions
{
    /// <summary>
    /// The first matching interface wins, so a unit implementing several is classified by the
    /// earliest arm.
    /// </summary>
    internal static RegisterSpace GetRegisterSpace(this IRegisterUnit register) => register switch
    {
        ICoilUnit => RegisterSpace.Coil,
        IDiscreteInputUnit => RegisterSpace.DiscreteInput,
        IInputUnit => RegisterSpace.Input,
        IHoldingUnit => RegisterSpace.Holding,
        _ => throw new CoreException("Unknown register type", exceptionName: primitives.CoreError.EXTERNAL)
    };

    internal static (ushort Start, ushort Length) GetRegisterRange(this IRegisterUnit register, ModbusOptions options)
    {
        int length = 1;

        int start = register switch
        {
            ICoilUnit or IDiscreteInputUnit => register.Address / length * length,
            IInputUnit or IHoldingUnit => register.Address,
            _ => throw new CoreException("Unknown register type", exceptionName: primitives.CoreError.EXTERNAL)
        };

        if (start > ushort.MaxValue)
            start %= ushort.MaxValue;

        // Length is clamped so start plus length stays within ushort.MaxValue; e.g. start 65535
        // yields length 0.
        if (start + length > ushort.MaxValue)
            length = ushort.MaxValue - start;

        return ((ushort)start, (ushort)length);
    }
}
