/*
 * Represents an identifier code as an immutable byte buffer with value equality and ordering
 * against codes, byte arrays, spans and hex strings. Input that is all zero becomes the empty
 * code, which has a null buffer. Other input is copied into a buffer of at least eight bytes,
 * zero-padded at the end. Comparisons normalize the other operand the same way, so padding up to
 * eight bytes doesn't make codes differ.
 */
using System;
using System.Json.Serialization;
using Newtonsoft.Json;

namespace Brivimex.AccessControl
{
    [JsonConverter(typeof(IdentifierCodeJsonConverter))]
    public readonly struct IdentifierCode :
        IEquatable<IdentifierCode>, IComparable<IdentifierCode>,
        IEquatable<byte[]>, IComparable<byte[]>,
        IEquatable<string>, IComparable<string>
    {
        public const int DataSizeMin = 8;

        /// <summary>
        /// Data returns these shared eight zero bytes for the empty code, so every code exposes at
        /// least DataSizeMin bytes.
        /// </summary>
        private static readonly byte[] _dataEmpty = new byte[DataSizeMin];

        private readonly byte[] _data;

        #region Constructors

        public IdentifierCode()
        {
            _data = null;
        }

        public IdentifierCode(ReadOnlySpan<byte> value)
        {
            // For example, bytes 12 34 56 become 12 34 56 00 00 00 00 00. A ten-byte input keeps
            // its ten bytes, since padding only reaches DataSizeMin.
            if (value.IsZeroMemory().IsFalse())
            {
                _data = new byte[Math.Max(DataSizeMin, value.Length)];
                value.CopyTo(_data);
            }
            else
            {
                _data = null;
            }
        }

        public IdentifierCode(byte[] value)
            : this(value.IsNotNull() ? value.AsSpan() : ReadOnlySpan<byte>.Empty)
        {
        }

        /// <summary>
        /// A null string passes on as a null array, which the byte-array constructor turns into an
        /// empty span.
        /// </summary>
        public IdentifierCode(string hexValue)
            : this(hexValue != null ? hexValue.HexToByteArray() : null)
        {
        }

        #endregion

        #region Operators

        public static bool operator ==(IdentifierCode lhs, IdentifierCode rhs) => lhs.Equals(rhs);

        public static bool operator !=(IdentifierCode lhs, IdentifierCode rhs) => lhs.Equals(rhs).IsFalse();

        public static bool operator <(IdentifierCode lhs, IdentifierCode rhs) => lhs.CompareTo(rhs) < 0;

        public static bool operator >(IdentifierCode lhs, IdentifierCode rhs) => lhs.CompareTo(rhs) > 0;

        public static bool operator <=(IdentifierCode lhs, IdentifierCode rhs) => lhs.CompareTo(rhs) <= 0;

        public static bool operator >=(IdentifierCode lhs, IdentifierCode rhs) => lhs.CompareTo(rhs) >= 0;

        #endregion

        #region Implicit conversions

        public static implicit operator IdentifierCode(ReadOnlySpan<byte> value) => new IdentifierCode(value);

        public static implicit operator ReadOnlySpan<byte>(IdentifierCode value) => value.Data;

        public static implicit operator IdentifierCode(byte[] value) => new IdentifierCode(value);

        public static implicit operator byte[](IdentifierCode value) => value.Data.ToArray();

        public static implicit operator IdentifierCode(string value) => new IdentifierCode(value);

        public static implicit operator string(IdentifierCode value) => value.ToString();

        /// <summary>
        /// Zero maps to Empty and Empty maps back to zero, matching the all-zero rule. Other values
        /// go through ToByteArray and the matching To* reader.
        /// </summary>
        public static implicit operator IdentifierCode(uint value) => value == 0U ? Empty : new IdentifierCode(value.ToByteArray());

        public static implicit operator uint(IdentifierCode value) => value.IsEmpty ? 0U : value.Data.ToUInt();

        public static implicit operator IdentifierCode(int value) => value == 0 ? Empty : new IdentifierCode(value.ToByteArray());

        public static implicit operator int(IdentifierCode value) => value.IsEmpty ? 0 : value.Data.ToInt();

        public static implicit operator IdentifierCode(ulong value) => value == 0UL ? Empty : new IdentifierCode(value.ToByteArray());

        public static implicit operator ulong(IdentifierCode value) => value.IsEmpty ? 0UL : value.Data.ToULong();

        public static implicit operator IdentifierCode(long value) => value == 0L ? Empty : new IdentifierCode(value.ToByteArray());

        public static implicit operator long(IdentifierCode value) => value.IsEmpty ? 0L : value.Data.ToLong();

        #endregion

        #region Properties

        public ReadOnlySpan<byte> Data => _data ?? _dataEmpty;

        public bool IsEmpty => _data.IsNull();

        public bool IsNotEmpty => IsEmpty.IsFalse();

        public static IdentifierCode Empty => new IdentifierCode();

        #endregion

        #region IEquatable<>

        /// <summary>
        /// The same buffer reference, including both null, is equal at once. Otherwise the other
        /// code's bytes are normalized and compared.
        /// </summary>
        public bool Equals(IdentifierCode other) => _data == other._data || Equals(other.Data);

        /// <summary>
        /// An empty code equals any all-zero span. Otherwise both padded buffers must match in
        /// length and byte for byte.
        /// </summary>
        public bool Equals(ReadOnlySpan<byte> other) => (IsEmpty && other.IsZeroMemory()) || Data.SequenceEqual(new IdentifierCode(other).Data);

        public bool Equals(byte[] other) => _data == other || other.IsNotNull() && Equals(other.AsSpan());

        /// <summary>
        /// An empty code equals a null or whitespace string. Other strings are hex-parsed and
        /// compared as bytes.
        /// </summary>
        public bool Equals(string other) => (IsEmpty && other.IsNullOrWhitespace()) || Equals(other.HexToByteArray());

        #endregion

        #region Overrides

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Only codes, byte arrays and hex strings can be equal to a code. Any other object,
            // including null, yields false.
            switch (obj)
            {
                case IdentifierCode identifierCode:
                    return Equals(identifierCode);
                case byte[] bytes:
                    return Equals(bytes);
                case string hexValue:
                    return Equals(hexValue);
                default:
                    return false;
            }
        }

        /// <inheritdoc />
        public override int GetHashCode() => _data == null ? 0 : _data.GetHashCodeStable();

        /// <inheritdoc />
        public override string ToString()
        {
            // Trailing zero bytes are trimmed before hex encoding, so 12 34 56 00 00 00 00 00
            // prints as the hex of 12 34 56 only.
            if (IsEmpty) return string.Empty;

            var length = Data.Length;
            while (length > 0 && Data[length - 1] == 0)
                length--;

            return length > 0 ? Data.Slice(0, length).ToHexString() : string.Empty;
        }

        #endregion

        #region IComparable<>

        public int CompareTo(IdentifierCode other)
        {
            // Two empty codes compare equal. Otherwise the raw buffer goes to the byte-array
            // overload.
            if (IsEmpty && other.IsEmpty) return 0;

            return CompareTo(other._data);
        }

        public int CompareTo(ReadOnlySpan<byte> other)
        {
            var otherIsEmpty = other.IsZeroMemory();

            // The empty code sorts before every non-empty one. Other codes compare
            // lexicographically on their padded buffers, e.g. 01.. against 02.. gives a negative
            // result, and a shorter buffer that is a prefix sorts first.
            if (IsEmpty & otherIsEmpty) return 0;
            if (IsEmpty) return -1;
            if (otherIsEmpty) return 1;

            return Data.SequenceCompareTo(new IdentifierCode(other).Data);
        }

        public int CompareTo(byte[] other)
        {
            // A null buffer on either side decides the order before any bytes are read.
            if (_data == other) return 0;
            if (_data.IsNull()) return -1;
            if (other.IsNull()) return 1;

            return CompareTo(other.AsSpan());
        }

        /// <summary>
        /// Null strings pass as null arrays, and other strings are hex-parsed first.
        /// </summary>
        public int CompareTo(string other) => CompareTo(other != null ? other.HexToByteArray() : null);

        #endregion
    }
}
