// Stand-in for Lextm.SharpSnmpLib's data types: BER encoding and decoding of the SNMP SMI types.
using System.Net;
using System.Text;

namespace Lextm.SharpSnmpLib;

public enum SnmpType
{
    EndMarker = 0x00, Integer32 = 0x02, OctetString = 0x04, Null = 0x05, ObjectIdentifier = 0x06, Sequence = 0x30,
    IPAddress = 0x40, Counter32 = 0x41, Gauge32 = 0x42, TimeTicks = 0x43, Opaque = 0x44, Counter64 = 0x46,
    NoSuchObject = 0x80, NoSuchInstance = 0x81, EndOfMibView = 0x82,
    GetRequestPdu = 0xA0, GetNextRequestPdu = 0xA1, ResponsePdu = 0xA2, SetRequestPdu = 0xA3, TrapV1Pdu = 0xA4,
    GetBulkRequestPdu = 0xA5, InformRequestPdu = 0xA6, TrapV2Pdu = 0xA7, ReportPdu = 0xA8, Unknown = 0xFFFF
}

public enum VersionCode { V1 = 0, V2 = 1, V3 = 3 }

public enum ErrorCode
{
    NoError = 0, TooBig, NoSuchName, BadValue, ReadOnly, GenError, NoAccess, WrongType, WrongLength, WrongEncoding,
    WrongValue, NoCreation, InconsistentValue, ResourceUnavailable, CommitFailed, UndoFailed, AuthorizationError,
    NotWritable, InconsistentName, Unknown = 0xFFFF
}

public interface ISnmpData
{
    SnmpType TypeCode { get; }
    byte[] ToBytes();
}

public static class Ber
{
    public static byte[] Tlv(int tag, byte[] content)
    {
        var length = content.Length;
        byte[] lengthBytes = length < 0x80 ? [(byte)length]
            : length < 0x100 ? [0x81, (byte)length] : [0x82, (byte)(length >> 8), (byte)length];
        return [(byte)tag, .. lengthBytes, .. content];
    }

    public static byte[] Sequence(int tag, params byte[][] items) => Tlv(tag, items.SelectMany(x => x).ToArray());

    public static (int Tag, byte[] Content) Read(byte[] buffer, ref int offset)
    {
        int tag = buffer[offset++];
        int length = buffer[offset++];
        if ((length & 0x80) != 0)
        {
            var count = length & 0x7F;
            length = 0;
            for (var i = 0; i < count; i++) length = (length << 8) | buffer[offset++];
        }
        if (offset + length > buffer.Length) throw new SnmpException("Truncated BER value");
        var content = buffer.AsSpan(offset, length).ToArray();
        offset += length;
        return (tag, content);
    }

    public static List<(int Tag, byte[] Content)> Items(byte[] content)
    {
        var items = new List<(int, byte[])>();
        for (var offset = 0; offset < content.Length;) items.Add(Read(content, ref offset));
        return items;
    }

    public static byte[] Signed(long value)
    {
        var bytes = new List<byte>();
        do { bytes.Insert(0, (byte)value); value >>= 8; }
        while (!((value == 0 && (bytes[0] & 0x80) == 0) || (value == -1 && (bytes[0] & 0x80) != 0)));
        return bytes.ToArray();
    }

    public static byte[] Unsigned(ulong value)
    {
        var bytes = new List<byte>();
        do { bytes.Insert(0, (byte)value); value >>= 8; } while (value != 0);
        if ((bytes[0] & 0x80) != 0) bytes.Insert(0, 0);
        return bytes.ToArray();
    }

    public static long ToSigned(byte[] content) =>
        content.Aggregate(content.Length > 0 && (content[0] & 0x80) != 0 ? -1L : 0L, (v, b) => (v << 8) | b);

    public static ulong ToUnsigned(byte[] content) => content.Aggregate(0UL, (v, b) => (v << 8) | b);

    /// <summary>
    /// Opaque and the v2 exceptions noSuchObject, noSuchInstance and endOfMibView all decode to
    /// RawData in this stub, so they can only be told apart by TypeCode. The library instead gives
    /// each of them its own class: Opaque, NoSuchObject, NoSuchInstance and EndOfMibView.
    /// </summary>
    public static ISnmpData Decode(int tag, byte[] content) => (SnmpType)tag switch
    {
        SnmpType.Integer32 => new Integer32((int)ToSigned(content)),
        SnmpType.OctetString => new OctetString(content),
        SnmpType.Null => new Null(),
        SnmpType.ObjectIdentifier => new ObjectIdentifier(content),
        SnmpType.IPAddress => new IP(content),
        SnmpType.Counter32 => new Counter32((uint)ToUnsigned(content)),
        SnmpType.Gauge32 => new Gauge32((uint)ToUnsigned(content)),
        SnmpType.TimeTicks => new TimeTicks((uint)ToUnsigned(content)),
        SnmpType.Counter64 => new Counter64(ToUnsigned(content)),
        SnmpType t => new RawData(t, content)
    };
}

public abstract class SnmpData : ISnmpData
{
    public abstract SnmpType TypeCode { get; }
    protected abstract byte[] Content { get; }
    public byte[] ToBytes() => Ber.Tlv((int)TypeCode, Content);
    public override bool Equals(object? obj) => obj is ISnmpData d && d.TypeCode == TypeCode && d.ToBytes().SequenceEqual(ToBytes());
    public override int GetHashCode() => ToString()!.GetHashCode();
}

public sealed class Integer32(int value) : SnmpData
{
    public override SnmpType TypeCode => SnmpType.Integer32;
    protected override byte[] Content => Ber.Signed(value);
    public int ToInt32() => value;
    public ErrorCode ToErrorCode() => (ErrorCode)value;
    public override string ToString() => value.ToString();
}

public class Unsigned32Data(SnmpType type, ulong value) : SnmpData
{
    public override SnmpType TypeCode => type;
    protected override byte[] Content => Ber.Unsigned(value);
    public uint ToUInt32() => (uint)value;
    public override string ToString() => value.ToString();
}

public sealed class Counter32(uint value) : Unsigned32Data(SnmpType.Counter32, value);
public sealed class Gauge32(uint value) : Unsigned32Data(SnmpType.Gauge32, value);
/// <summary>
/// Counter64 here offers only ToUInt32, which keeps just the low 32 bits of the value. The
/// library's Counter64 gives the full 64-bit value through ToUInt64.
/// </summary>
public sealed class Counter64(ulong value) : Unsigned32Data(SnmpType.Counter64, value);
public sealed class TimeTicks(uint value) : Unsigned32Data(SnmpType.TimeTicks, value);

public sealed class OctetString : SnmpData
{
    private readonly byte[] _raw;
    public OctetString(string text) => _raw = Encoding.UTF8.GetBytes(text);
    public OctetString(byte[] raw) => _raw = raw;
    public static OctetString Empty => new(Array.Empty<byte>());
    public override SnmpType TypeCode => SnmpType.OctetString;
    protected override byte[] Content => _raw;
    public byte[] GetRaw() => _raw;
    public override string ToString() => Encoding.UTF8.GetString(_raw);
}

public sealed class Null : SnmpData
{
    public override SnmpType TypeCode => SnmpType.Null;
    protected override byte[] Content => [];
    public override string ToString() => "Null";
}

public sealed class IP(byte[] address) : SnmpData
{
    public override SnmpType TypeCode => SnmpType.IPAddress;
    protected override byte[] Content => address;
    public override string ToString() => new IPAddress(address).ToString();
}

/// <summary>Any other tag: opaque data and the v2 exceptions noSuchObject, noSuchInstance, endOfMibView.</summary>
public sealed class RawData(SnmpType type, byte[] content) : SnmpData
{
    public override SnmpType TypeCode => type;
    protected override byte[] Content => content;
    public override string ToString() => type switch
    {
        SnmpType.NoSuchObject or SnmpType.NoSuchInstance or SnmpType.EndOfMibView => type.ToString(),
        _ => Convert.ToHexString(content)
    };
}

public sealed class ObjectIdentifier : SnmpData
{
    private readonly uint[] _numbers;

    public ObjectIdentifier(string text) =>
        _numbers = text.Trim('.').Split('.', StringSplitOptions.RemoveEmptyEntries).Select(uint.Parse).ToArray();

    public ObjectIdentifier(uint[] numbers) => _numbers = numbers;

    internal ObjectIdentifier(byte[] content)
    {
        var numbers = new List<uint>();
        uint current = 0;
        foreach (var b in content)
        {
            current = (current << 7) | (uint)(b & 0x7F);
            if ((b & 0x80) != 0) continue;
            if (numbers.Count == 0) numbers.AddRange([Math.Min(current / 40, 2), current - Math.Min(current / 40, 2) * 40]);
            else numbers.Add(current);
            current = 0;
        }
        _numbers = numbers.ToArray();
    }

    public uint[] ToNumerical() => _numbers;
    public override SnmpType TypeCode => SnmpType.ObjectIdentifier;

    protected override byte[] Content
    {
        get
        {
            var bytes = new List<byte>();
            var values = _numbers.Length < 2 ? [0u] : new[] { _numbers[0] * 40 + _numbers[1] }.Concat(_numbers.Skip(2));
            foreach (var value in values)
            {
                var chunk = new List<byte> { (byte)(value & 0x7F) };
                for (var v = value >> 7; v != 0; v >>= 7) chunk.Insert(0, (byte)(0x80 | (v & 0x7F)));
                bytes.AddRange(chunk);
            }
            return bytes.ToArray();
        }
    }

    public override string ToString() => string.Join('.', _numbers);
    public static bool operator ==(ObjectIdentifier? left, ObjectIdentifier? right) => Equals(left, right);
    public static bool operator !=(ObjectIdentifier? left, ObjectIdentifier? right) => !Equals(left, right);
    public override bool Equals(object? obj) => obj is ObjectIdentifier o && o._numbers.SequenceEqual(_numbers);
    public override int GetHashCode() => ToString().GetHashCode();
}

public sealed class Variable(ObjectIdentifier id, ISnmpData? data = null)
{
    public ObjectIdentifier Id { get; } = id;
    public ISnmpData Data { get; } = data ?? new Null();
    public byte[] ToBytes() => Ber.Sequence(0x30, Id.ToBytes(), Data.ToBytes());

    public static Variable Parse(byte[] content)
    {
        var items = Ber.Items(content);
        return new Variable(new ObjectIdentifier(items[0].Content), Ber.Decode(items[1].Tag, items[1].Content));
    }

    public override string ToString() => $"Variable: Id: {Id}; Data: {Data}";
}

public class SnmpException(string message, Exception? inner = null) : Exception(message, inner);

public enum WalkMode { Default, WithinSubtree }
