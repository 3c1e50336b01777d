/*
 * Serializes a variable assignment into bytes: a parameter byte, the address, then the argument.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct VariableStruct(bool ArgumentType, byte Address, ushort Argument)
{
    /// <summary>
    /// 128 sets the high bit when ArgumentType is true; otherwise 0.
    /// </summary>
    internal byte Parameter => (byte)(ArgumentType ? 128 : 0);
    
    internal byte[] GetData()
    {
        var types   = Parameter;
        var address = Address;
        var value   = RubezhBitConverter.GetBytes(Argument);
        var offset  = 0;

        // Two header bytes plus whatever RubezhBitConverter produces for the argument.
        var result = new byte[2 + value.Length];
        result[offset++] = types;
        result[offset++] = address;

        value.CopyTo(result.AsSpan(offset, value.Length));
        offset += value.Length;
        
        return result;
    }
}
