/*
 * Combines an identifier code with its type into one value key. Two keys are equal only when both
 * parts are equal. Keys are ordered by type first and then by code, and hashed from the pair.
 */
using System;
using System.Collections;
using Newtonsoft.Json;

namespace Brivimex.AccessControl
{
    [Name("identifier_key")]
    public struct IdentifierKey : IEquatable<IdentifierKey>, IComparable<IdentifierKey>
    {
        /// <summary>
        /// JsonRequired makes deserialization fail when code or type is absent.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        [JsonRequired]
        public IdentifierCode Code { get; set; }

        [JsonProperty(PropertyName = "type")]
        [JsonRequired]
        public IdentifierType Type { get; set; }

        #region Overrides

        /// <inheritdoc />
        public static bool operator ==(IdentifierKey lhs, IdentifierKey rhs) => lhs.Equals(rhs);

        /// <inheritdoc />
        public static bool operator !=(IdentifierKey lhs, IdentifierKey rhs) => !lhs.Equals(rhs);

        /// <inheritdoc />
        public static bool operator <(IdentifierKey lhs, IdentifierKey rhs) => lhs.CompareTo(rhs) < 0;

        /// <inheritdoc />
        public static bool operator <=(IdentifierKey lhs, IdentifierKey rhs) => lhs.CompareTo(rhs) <= 0;

        /// <inheritdoc />
        public static bool operator >(IdentifierKey lhs, IdentifierKey rhs) => lhs.CompareTo(rhs) > 0;

        /// <inheritdoc />
        public static bool operator >=(IdentifierKey lhs, IdentifierKey rhs) => lhs.CompareTo(rhs) >= 0;

        /// <inheritdoc />
        public override int GetHashCode() => (Code, Type).GetHashCodeStable();

        #endregion

        #region IEquatable<>

        /// <summary>
        /// Code equality follows IdentifierCode's rules, so codes that differ only in zero padding
        /// up to eight bytes still match.
        /// </summary>
        public bool Equals(IdentifierKey other) => Code == other.Code && Type == other.Type;

        #endregion

        #region Overrides 2

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is IdentifierKey identifierKey && Equals(identifierKey);

        #endregion

        #region IComparable

        public int CompareTo(IdentifierKey other)
        {
            // The non-generic Comparer.Default boxes both Type values and uses their IComparable.
            // Only on a tie does Code decide, and there an empty code sorts first.
            var identifierTypeComparison = Comparer.Default.Compare(Type, other.Type);
            if (identifierTypeComparison != 0) return identifierTypeComparison;

            return Code.CompareTo(other.Code);
        }

        #endregion
    }
}
