/*
 * Holds a security bit mask as a byte array where null means Any (unrestricted) and an empty array
 * means None. Every constructor trims trailing zero bytes, so each set has one byte form and
 * equality, hashing and ordering can compare raw bytes. Allows tests for a shared bit, and
 * Intersect and Except combine masks byte by byte. The scope converts to and from bytes, longs,
 * hex strings and bit-index sets. Two Newtonsoft converters write it as an index list or a hex
 * string, with Any written as null.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Linq;
using System.Runtime.InteropServices;

using Newtonsoft.Json;

namespace Brivimex.Security;

/// <summary>
/// Index-list JSON is the default form; the hex-string converter further down is not attached here.
/// </summary>
[JsonConverter(typeof(MandatorySecurityScopeAsIndicesJsonConverter))]
public readonly struct MandatorySecurityScope : IEquatable<MandatorySecurityScope>, IComparable<MandatorySecurityScope>
{
    #region GENERAL

    /// <summary>
    /// Null is Any and a zero-length array is None; otherwise the last byte is never zero, because
    /// every constructor trims.
    /// </summary>
    private readonly byte[] _data;

    private static readonly byte[] _dataEmpty = Array.Empty<byte>();

    /// <summary>
    /// default leaves _data null, so default(MandatorySecurityScope) and new
    /// MandatorySecurityScope() are both Any.
    /// </summary>
    public static readonly MandatorySecurityScope Any = default;

    /// <summary>
    /// Goes through the implicit byte[] conversion; an empty array stays empty and gives None.
    /// </summary>
    public static readonly MandatorySecurityScope None = Array.Empty<byte>();

    public MandatorySecurityScope() => _data = null;

    public MandatorySecurityScope(ReadOnlySpan<byte> value)
    {
        // Trailing zeros carry no bits, e.g. {0x01, 0x00} becomes {0x01}, and an all-zero span
        // becomes None.
        value = value.TrimRight((byte)0);

        _data = value.IsEmpty ? _dataEmpty : value.ToArray();
    }

    public MandatorySecurityScope(byte[] value)
    {
        // A null array gives Any; an empty or all-zero array gives None.
        if (value.IsNull()) _data = null;
        else
        {
            var span = value.AsSpan().TrimRight((byte)0);

            _data = span.IsEmpty ? _dataEmpty : span.ToArray();
        }
    }

    /// <summary>
    /// A null string passes null to the byte-array constructor and so gives Any.
    /// </summary>
    public MandatorySecurityScope(string hexValue) : this(hexValue?.HexToByteArray()) { }

    public MandatorySecurityScope(long[] value)
    {
        if (value.IsNull()) _data = null;
        else
        {
            // Reads the longs as bytes in machine byte order, the same view ToLongArray writes
            // back through.
            var span = MemoryMarshal.AsBytes(value.AsSpan()).TrimRight((byte)0);

            _data = span.IsEmpty ? _dataEmpty : span.ToArray();
        }
    }

    public static implicit operator MandatorySecurityScope(byte[] value) => new(value);

    public static implicit operator byte[](MandatorySecurityScope value) => value.ToByteArray();

    public static implicit operator MandatorySecurityScope(string value) => new(value);

    public static implicit operator string(MandatorySecurityScope value) => value.ToString();

    public static implicit operator MandatorySecurityScope(long[] value) => new(value);

    public static implicit operator long[](MandatorySecurityScope value) => value.ToLongArray();

    public static bool operator ==(MandatorySecurityScope lhs, MandatorySecurityScope rhs) => lhs.Equals(rhs);

    public static bool operator !=(MandatorySecurityScope lhs, MandatorySecurityScope rhs) => lhs.Equals(rhs).IsFalse();

    public static bool operator <(MandatorySecurityScope lhs, MandatorySecurityScope rhs) => lhs.CompareTo(rhs) < 0;

    public static bool operator >(MandatorySecurityScope lhs, MandatorySecurityScope rhs) => lhs.CompareTo(rhs) > 0;

    public static bool operator <=(MandatorySecurityScope lhs, MandatorySecurityScope rhs) => lhs.CompareTo(rhs) <= 0;

    public static bool operator >=(MandatorySecurityScope lhs, MandatorySecurityScope rhs) => lhs.CompareTo(rhs) >= 0;

    /// <summary>
    /// Any and None both read as an empty span, so check AllowsAny or AllowsNone first wherever the
    /// two must differ.
    /// </summary>
    private ReadOnlySpan<byte> Data { get => _data ?? ReadOnlySpan<byte>.Empty; }

    #endregion
    #region ALLOWS

    public bool AllowsAny { get => _data.IsNull(); }

    public bool AllowsNone { get => _data?.Length == 0; }

    public bool Allows(MandatorySecurityScope other)
    {
        // Any is tested before None, so Any allows even a None scope.
        if (AllowsAny || other.AllowsAny) return true;
        else if (AllowsNone || other.AllowsNone) return false;
        else
        {
            var thisSpan = Data;
            var otherSpan = other.Data;

            // Bytes past the shorter mask meet only zeros. Example: {0x01} against {0x02, 0x01}
            // compares byte 0 only, and 0x01 & 0x02 = 0 gives false.
            var length = Math.Min(thisSpan.Length, otherSpan.Length);

            for (var i = 0; i < length; i++)
                if ((thisSpan[i] & otherSpan[i]) != 0) return true;

            return false;
        }
    }
    #endregion
    #region CONVERSIONS

    public byte[] ToByteArray()
    {
        if (AllowsAny) return null;
        else if (AllowsNone) return Array.Empty<byte>();
        else
        {
            // Returns a copy, so callers cannot change this value's bytes.
            var result = new byte[_data.Length];

            Buffer.BlockCopy(_data, 0, result, 0, _data.Length);

            return result;
        }
    }

    public long[] ToLongArray()
    {
        if (AllowsAny) return null;
        else if (AllowsNone) return Array.Empty<long>();
        else
        {
            // Rounds up to whole longs: 9 bytes give (9 - 1) / 8 + 1 = 2 longs, and the unused
            // high bytes stay zero.
            var resultLength = (Data.Length - 1) / 8 + 1;
            var result = new long[resultLength];

            Data.CopyTo(MemoryMarshal.AsBytes(result.AsSpan()));

            return result;
        }
    }

    public HashSet<int> ToIndices()
    {
        if (AllowsAny) return null;
        else if (AllowsNone) return new();
        else
        {
            var result = new HashSet<int>();

            var span = Data;

            // Bit j of byte i becomes index i * 8 + j, e.g. bytes {0x05, 0x01} give {0, 2, 8}.
            for (var i = 0; i < span.Length; i++)
            {
                for (var j = 0; j < 8; j++)
                    if ((span[i] & (1 << j)) != 0) result.Add((i * 8) + j);
            }

            return result;
        }
    }

    public static MandatorySecurityScope FromIndices(HashSet<int> indices)
    {
        // Null maps to Any and an empty set to None, mirroring ToIndices.
        if (indices.IsNull()) return Any;
        else if (indices.IsEmpty()) return None;
        else if (indices.Any(index => index < 0)) throw new ArgumentOutOfRangeException(nameof(indices), "cannot have negative values");
        else
        {
            // Sized to hold the highest index. For {0, 9}: 9 / 8 + 1 = 2 bytes, then byte 0 gets
            // 0x01 and byte 1 gets 0x02.
            var byteResult = new byte[(indices.Max() / 8) + 1];

            foreach (var index in indices)
                byteResult[index / 8] |= (1 << (index % 8)).ToByte();

            return new MandatorySecurityScope(byteResult);
        }
    }

    #endregion
    #region EQUATABILITY

    /// <summary>
    /// Reference equality covers two null (Any) values; else both must be non-Any and their
    /// bytes are compared.
    /// </summary>
    public bool Equals(MandatorySecurityScope other) => (_data == other._data) || (AllowsAny == other.AllowsAny && Data.SequenceCompareTo(other.Data) == 0);

    public override bool Equals(object obj) => obj is MandatorySecurityScope other && Equals(other);

    /// <summary>
    /// Trimmed bytes give equal scopes equal hashes; 0 and 1 are fixed values for Any and None.
    /// </summary>
    public override int GetHashCode()
    {
        if (AllowsAny) return 0;
        else if (AllowsNone) return 1;
        else return _data.GetHashCodeStable();
    }

    /// <summary>
    /// Any gives null and None an empty string, so string forms keep the two apart.
    /// </summary>
    public override string ToString() => AllowsAny ? null : (AllowsNone ? "" : _data.ToHexString());

    #endregion
    #region COMPARABILITY

    public int CompareTo(MandatorySecurityScope other)
    {
        // Any sorts before every other scope. The rest order by SequenceCompareTo, where None,
        // having no bytes, comes before any non-empty mask.
        if (AllowsAny) return other.AllowsAny ? 0 : -1;
        else return other.AllowsAny ? 1 : Data.SequenceCompareTo(other.Data);
    }

    #endregion
    #region MATH

    public MandatorySecurityScope Intersect(MandatorySecurityScope other)
    {
        // None is checked first, so None intersected with Any is None; otherwise Any acts as the
        // identity.
        if (AllowsNone || other.AllowsNone) return None;
        else if (AllowsAny) return other;
        else if (other.AllowsAny) return this;
        else
        {
            var thisSpan = Data;
            var otherSpan = other.Data;

            var length = Math.Min(thisSpan.Length, otherSpan.Length);

            // The result is no longer than the shorter mask; if every ANDed byte is zero, the
            // trimming constructor turns it into None.
            Span<byte> newMask = stackalloc byte[length];

            for (var i = 0; i < length; i++)
                newMask[i] = (thisSpan[i] & otherSpan[i]).ToByte();

            return new(newMask);
        }
    }

    public MandatorySecurityScope Except(MandatorySecurityScope other)
    {
        // Removing everything gives None; removing nothing returns this unchanged.
        if (other.AllowsAny) return None;
        else if (other.AllowsNone) return this;
        else
        {
            // Any has no finite byte form to clear bits from, so this case throws.
            if (AllowsAny) throw new InvalidOperationException("operation causes overflow");
            else if (AllowsNone) return None;
            else
            {
                var thisSpan = Data;
                var otherSpan = other.Data;

                var length = Math.Min(thisSpan.Length, otherSpan.Length);

                // Starts from a full copy of this mask, so bytes past the end of other keep their
                // bits. Example: {0x03, 0x04} except {0x01} gives {0x02, 0x04}.
                Span<byte> newMask = stackalloc byte[thisSpan.Length];
                thisSpan.Slice(0, newMask.Length).CopyTo(newMask);

                for (var i = 0; i < length; i++)
                    newMask[i] &= (~otherSpan[i]).ToByte();

                return new(newMask);
            }
        }
    }

    #endregion
}

public class MandatorySecurityScopeAsIndicesJsonConverter : JsonConverter<MandatorySecurityScope>
{
    /// <summary>
    /// A JSON null becomes a null set and so Any; an empty array becomes None.
    /// </summary>
    public override MandatorySecurityScope ReadJson(JsonReader reader, Type objectType, MandatorySecurityScope existingValue, bool hasExistingValue, Newtonsoft.Json.JsonSerializer serializer)
        => MandatorySecurityScope.FromIndices(serializer.Deserialize<HashSet<int>>(reader));

    public override void WriteJson(JsonWriter writer, MandatorySecurityScope value, Newtonsoft.Json.JsonSerializer serializer)
        => serializer.Serialize(writer, value.ToIndices());
}

public class MandatorySecurityScopeJsonConverter : JsonConverter<MandatorySecurityScope>
{
    /// <summary>
    /// Reads the token as a hex string; a null token value gives Any.
    /// </summary>
    public override MandatorySecurityScope ReadJson(JsonReader reader, Type objectType, MandatorySecurityScope existingValue, bool hasExistingValue, Newtonsoft.Json.JsonSerializer serializer)
        => new(reader.Value?.As<string>());

    public override void WriteJson(JsonWriter writer, MandatorySecurityScope value, Newtonsoft.Json.JsonSerializer serializer)
        => serializer.Serialize(writer, value.ToString());
}

public class MandatorySecurityScopeJsonShouldSerialize : JsonShouldSerialize<MandatorySecurityScope>
{
    /// <summary>
    /// False only for Any, the value both converters write as null.
    /// </summary>
    public override bool ShouldSerialize(MandatorySecurityScope value) => value.AllowsAny.IsFalse();
}
