// Stand-in for the BACnet library's encoder (see BACnet.csproj): the standard's tags (application and context,
// opening and closing) and the application values the modules send and read.
using System.Text;

namespace System.IO.BACnet;

internal static class Asn1
{
    internal static void EncodeTag(List<byte> buffer, byte tagNumber, bool contextSpecific, uint lengthValueType)
    {
        byte first = (byte)((tagNumber << 4) | (contextSpecific ? 0x08 : 0));
        if (lengthValueType <= 4)
        {
            buffer.Add((byte)(first | lengthValueType));
            return;
        }
        buffer.Add((byte)(first | 5));
        if (lengthValueType <= 253)
            buffer.Add((byte)lengthValueType);
        else if (lengthValueType <= ushort.MaxValue)
        {
            buffer.Add(254);
            buffer.Add((byte)(lengthValueType >> 8));
            buffer.Add((byte)lengthValueType);
        }
        else
        {
            buffer.Add(255);
            buffer.AddRange(BigEndian(lengthValueType));
        }
    }

    internal static void EncodeOpening(List<byte> buffer, byte tagNumber) => buffer.Add((byte)((tagNumber << 4) | 0x0E));

    internal static void EncodeClosing(List<byte> buffer, byte tagNumber) => buffer.Add((byte)((tagNumber << 4) | 0x0F));

    /// <summary>Big-endian, in as few bytes as the value takes (one at least).</summary>
    internal static byte[] Unsigned(ulong value)
    {
        var bytes = new List<byte>();
        do
        {
            bytes.Insert(0, (byte)value);
            value >>= 8;
        } while (value != 0);
        return [.. bytes];
    }

    internal static byte[] Signed(long value)
    {
        var length = value is >= sbyte.MinValue and <= sbyte.MaxValue ? 1
            : value is >= short.MinValue and <= short.MaxValue ? 2
            : value is >= -8388608 and <= 8388607 ? 3 : 4;
        var bytes = new byte[length];
        for (var i = length - 1; i >= 0; i--, value >>= 8)
            bytes[i] = (byte)value;
        return bytes;
    }

    internal static byte[] BigEndian(uint value) => [(byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value];

    internal static uint ObjectId(BacnetObjectId id) => ((uint)id.type << 22) | (id.instance & 0x3FFFFF);

    internal static void EncodeContextUnsigned(List<byte> buffer, byte tagNumber, ulong value)
    {
        var bytes = Unsigned(value);
        EncodeTag(buffer, tagNumber, true, (uint)bytes.Length);
        buffer.AddRange(bytes);
    }

    internal static void EncodeContextBoolean(List<byte> buffer, byte tagNumber, bool value)
    {
        EncodeTag(buffer, tagNumber, true, 1);
        buffer.Add((byte)(value ? 1 : 0));
    }

    internal static void EncodeContextObjectId(List<byte> buffer, byte tagNumber, BacnetObjectId id)
    {
        EncodeTag(buffer, tagNumber, true, 4);
        buffer.AddRange(BigEndian(ObjectId(id)));
    }

    internal static void EncodeApplication(List<byte> buffer, BacnetValue value)
    {
        byte tag = (byte)value.Tag;
        // Octet strings, dates, times and the other application tags not listed here throw
        // NotSupportedException in this stub. The library encodes them.
        byte[] content = value.Tag switch
        {
            BacnetApplicationTags.BACNET_APPLICATION_TAG_NULL => [],
            BacnetApplicationTags.BACNET_APPLICATION_TAG_BOOLEAN => [],
            BacnetApplicationTags.BACNET_APPLICATION_TAG_UNSIGNED_INT or BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED
                => Unsigned(Convert.ToUInt64(value.Value)),
            BacnetApplicationTags.BACNET_APPLICATION_TAG_SIGNED_INT => Signed(Convert.ToInt64(value.Value)),
            BacnetApplicationTags.BACNET_APPLICATION_TAG_REAL => BigEndian(BitConverter.SingleToUInt32Bits(Convert.ToSingle(value.Value))),
            BacnetApplicationTags.BACNET_APPLICATION_TAG_DOUBLE => [.. BigEndian((uint)(BitConverter.DoubleToUInt64Bits(Convert.ToDouble(value.Value)) >> 32)), .. BigEndian((uint)BitConverter.DoubleToUInt64Bits(Convert.ToDouble(value.Value)))],
            // Character set 0: UTF-8.
            BacnetApplicationTags.BACNET_APPLICATION_TAG_CHARACTER_STRING => [0, .. Encoding.UTF8.GetBytes((string)value.Value)],
            BacnetApplicationTags.BACNET_APPLICATION_TAG_OBJECT_ID => BigEndian(ObjectId((BacnetObjectId)value.Value)),
            BacnetApplicationTags.BACNET_APPLICATION_TAG_BIT_STRING => ((BacnetBitString)value.Value).Encode(),
            _ => throw new NotSupportedException($"Cannot encode {value.Tag}"),
        };
        // A boolean carries its value in the tag's length field.
        uint lengthValueType = value.Tag == BacnetApplicationTags.BACNET_APPLICATION_TAG_BOOLEAN
            ? ((bool)value.Value ? 1u : 0u)
            : (uint)content.Length;
        EncodeTag(buffer, tag, false, lengthValueType);
        buffer.AddRange(content);
    }

    /// <summary>Reads one tag at offset; opening and closing tags are context tags with 6 and 7.</summary>
    internal static int DecodeTag(byte[] buffer, int offset, out byte tagNumber, out bool contextSpecific, out uint lengthValueType,
        out bool opening, out bool closing)
    {
        var start = offset;
        var first = buffer[offset++];
        tagNumber = (byte)(first >> 4);
        contextSpecific = (first & 0x08) != 0;
        lengthValueType = (uint)(first & 0x07);
        if (tagNumber == 15)
            tagNumber = buffer[offset++];
        opening = contextSpecific && lengthValueType == 6;
        closing = contextSpecific && lengthValueType == 7;
        if (lengthValueType == 5)
        {
            lengthValueType = buffer[offset++];
            if (lengthValueType == 254)
            {
                lengthValueType = (uint)(buffer[offset] << 8 | buffer[offset + 1]);
                offset += 2;
            }
            else if (lengthValueType == 255)
            {
                lengthValueType = (uint)(buffer[offset] << 24 | buffer[offset + 1] << 16 | buffer[offset + 2] << 8 | buffer[offset + 3]);
                offset += 4;
            }
        }
        return offset - start;
    }

    internal static ulong DecodeUnsigned(byte[] buffer, int offset, uint length)
    {
        if (length is 0 or > 8 || offset + length > buffer.Length)
            throw new InvalidDataException("Bad unsigned length");
        ulong value = 0;
        for (var i = 0; i < length; i++)
            value = value << 8 | buffer[offset + i];
        return value;
    }

    internal static BacnetObjectId DecodeObjectId(byte[] buffer, int offset, uint length)
    {
        if (length != 4)
            throw new InvalidDataException("An object identifier takes 4 bytes");
        var raw = (uint)DecodeUnsigned(buffer, offset, 4);
        return new BacnetObjectId((BacnetObjectTypes)(raw >> 22), raw & 0x3FFFFF);
    }

    /// <summary>Reads one application-tagged value; returns the bytes it took.</summary>
    internal static int DecodeApplication(byte[] buffer, int offset, out BacnetValue value)
    {
        var taken = DecodeTag(buffer, offset, out var tag, out var context, out var length, out _, out _);
        if (context)
            throw new InvalidDataException("An application value was expected");
        offset += taken;
        var kind = (BacnetApplicationTags)tag;
        if (kind != BacnetApplicationTags.BACNET_APPLICATION_TAG_BOOLEAN && offset + length > buffer.Length)
            throw new InvalidDataException("A value runs past the end of the message");
        // Only character set 0 is read here. A string in another character set, an octet string, a
        // date or a time throws InvalidDataException in this stub, unlike the library, which
        // decodes them.
        object content = kind switch
        {
            BacnetApplicationTags.BACNET_APPLICATION_TAG_NULL => null,
            BacnetApplicationTags.BACNET_APPLICATION_TAG_BOOLEAN => length != 0,
            BacnetApplicationTags.BACNET_APPLICATION_TAG_UNSIGNED_INT or BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED
                => (uint)DecodeUnsigned(buffer, offset, length),
            BacnetApplicationTags.BACNET_APPLICATION_TAG_SIGNED_INT
                => (int)((long)(DecodeUnsigned(buffer, offset, length) << (int)(64 - 8 * length)) >> (int)(64 - 8 * length)),
            // IEEE 754, in network order.
            BacnetApplicationTags.BACNET_APPLICATION_TAG_REAL when length == 4 => BitConverter.UInt32BitsToSingle((uint)DecodeUnsigned(buffer, offset, 4)),
            BacnetApplicationTags.BACNET_APPLICATION_TAG_DOUBLE when length == 8 => BitConverter.UInt64BitsToDouble(DecodeUnsigned(buffer, offset, 8)),
            BacnetApplicationTags.BACNET_APPLICATION_TAG_CHARACTER_STRING when length >= 1 && buffer[offset] == 0
                => Encoding.UTF8.GetString(buffer, offset + 1, (int)length - 1),
            BacnetApplicationTags.BACNET_APPLICATION_TAG_OBJECT_ID => DecodeObjectId(buffer, offset, length),
            BacnetApplicationTags.BACNET_APPLICATION_TAG_BIT_STRING when length >= 1 && buffer[offset] < 8
                => BacnetBitString.Decode(buffer, offset, length),
            _ => throw new InvalidDataException($"Cannot decode application tag {tag}"),
        };
        value = new BacnetValue(kind, content);
        return taken + (kind == BacnetApplicationTags.BACNET_APPLICATION_TAG_BOOLEAN ? 0 : (int)length);
    }
}
