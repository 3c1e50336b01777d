/*
 * Pairs a controller serial with a 16-bit id. Each is read and written as two bytes through
 * BitConverter, so the machine's byte order applies both ways.
 */
using System.Buffers;
using System.Runtime.InteropServices;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct TcoId(ushort BcpSerial, ushort Id)
{
    internal static bool TryParse(byte[] data, int index, out TcoId result)
    {
        // Parsing needs four bytes from index: the serial at index and the id at index + 2.
        if (data.Length < index + 4)
        {
            result = default;
            return false;
        }

        var serial = BitConverter.ToUInt16(data[index..(index + 2)], 0);
        var id = BitConverter.ToUInt16(data[(index + 2)..(index + 4)], 0);
        result = new(serial, id);
        return true;
    }

    internal List<byte> ToRaw()
    {
        byte[] serial = BitConverter.GetBytes(BcpSerial);
        byte[] id = BitConverter.GetBytes(Id);

        int size = serial.Length + id.Length;
        List<byte> result = new(size);
        CollectionsMarshal.SetCount(result, size);
        Span<byte> buffer = CollectionsMarshal.AsSpan(result);

        int index = 0;

        // The serial is written first and then the id, giving four bytes in the order TryParse
        // reads.
        new ReadOnlySpan<byte>(serial).CopyTo(buffer.Slice(index, serial.Length));
        index += serial.Length;

        new ReadOnlySpan<byte>(id).CopyTo(buffer.Slice(index, id.Length));
        index += id.Length;

        return result;
    }
}
