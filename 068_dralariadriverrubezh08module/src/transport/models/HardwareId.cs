/*
 * Holds a device address made of a one-byte hardware type and a 16-bit serial. It is read from a
 * byte array at a given offset and written back as three bytes, with the type first and then the
 * serial.
 */
using System.Runtime.InteropServices;

using dralaria.driver.rubezh_08.module.transport.helpers;

using static dralaria.driver.rubezh_08.module.transport.Protocol;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct HardwareId(ushort Serial, RubegHardwareTypes HardwareType)
{
    internal static bool TryParse(byte[] data, int index, out HardwareId result)
    {
        // Parsing needs three bytes from index: one type byte and two serial bytes. The type byte
        // must also be a defined RubegHardwareTypes value, or parsing fails.
        if (data.Length < index + 3 || !Enum.IsDefined(typeof(RubegHardwareTypes), data[index]))
        {
            result = default;
            return false;
        }

        var serial = RubezhBitConverter.ToUInt16(data, index + 1);
        RubegHardwareTypes type = (RubegHardwareTypes)data[index];
        result = new(serial, type);
        return true;
    }

    internal List<byte> ToRaw()
    {
        byte type = (byte)HardwareType;
        // BitConverter.GetBytes uses the machine's byte order.
        byte[] serial = BitConverter.GetBytes(Serial);

        int size = 1 + serial.Length;
        List<byte> result = new(size);
        CollectionsMarshal.SetCount(result, size);
        Span<byte> buffer = CollectionsMarshal.AsSpan(result);

        int index = 0;

        buffer[index] = type;
        index += 1;

        new ReadOnlySpan<byte>(serial).CopyTo(buffer.Slice(index, serial.Length));
        index += serial.Length;

        return result;
    }
}
