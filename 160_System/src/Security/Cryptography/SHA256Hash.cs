/*
 * Wraps a SHA-256 digest as bytes: it is built from raw bytes, from a hex string or by hashing
 * data. It compares by content, and its string form, which the JSON converter writes, is hex.
 */
using Newtonsoft.Json;
using System.Json.Serialization;

namespace System.Security.Cryptography
{
    /// <summary>
    /// A SHA-256 digest, written as its hex string.
    /// </summary>
    [JsonConverter(typeof(SHA256HashJsonConverter))]
    public sealed class SHA256Hash : IEquatable<SHA256Hash>
    {
        private readonly byte[] _value;

        /// <summary>
        /// The array is stored without copying, so a later change to it changes this hash.
        /// </summary>
        public SHA256Hash(byte[] value) => _value = value;

        public SHA256Hash(string value) : this(Hex.HexStringToByteArray(value))
        {
        }

        public static SHA256Hash ComputeHash(byte[] data) => new SHA256Hash(SHA256.HashData(data));

        /// <summary>
        /// Equal only when both hold the same bytes in the same order; null is never equal.
        /// </summary>
        public bool Equals(SHA256Hash other) => other.IsNotNull() && _value.AsSpan().SequenceEqual(other._value);

        public override bool Equals(object obj) => obj is SHA256Hash other && Equals(other);

        /// <summary>
        /// Uses the digest's first four bytes, which are already evenly spread for a hash.
        /// </summary>
        public override int GetHashCode() => BitConverter.ToInt32(_value, 0);

        public override string ToString() => _value.ToHexString();
    }
}
