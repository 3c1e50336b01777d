/*
 * Holds the identifier data the access control system stores: two identifier codes, a territory,
 * an issue code and a PIN, written to JSON with Newtonsoft under snake_case names. The territory,
 * issue code and PIN are left out of the JSON when they hold their default and take it when the
 * JSON has no value for them. Two instances are equal when all five values match. The hash uses
 * four of them, which still gives equal instances equal hashes. Clone builds a new instance
 * holding the same five values.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Brivimex.AccessControl
{
    /// <summary>
    ///     Identifier data used by the access control system.
    /// </summary>
    public class IdentifierPACS : IEquatable<IdentifierPACS>, ICloneable
    {
        /// <summary>
        ///     Identifier code.
        /// </summary>
        [JsonProperty(PropertyName = "identifier_code")]
        public IdentifierCode IdentifierCode { get; set; }

        /// <summary>
        ///     Short identifier code.
        /// </summary>
        [JsonProperty(PropertyName = "identifier_code_short")]
        public IdentifierCode IdentifierCodeShort { get; set; }

        /// <summary>
        ///     Territory ID.
        /// </summary>
        [JsonProperty(PropertyName = "territory_id", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(0f)]
        public ulong TerritoryID { get; set; }

        /// <summary>
        ///     Issue code.
        /// </summary>
        [JsonProperty(PropertyName = "issue_code", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue((byte) 0)]
        public byte IssueCode { get; set; }

        /// <summary>
        ///     PIN.
        /// </summary>
        [JsonProperty(PropertyName = "pin", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(0L)]
        public uint Pin { get; set; }

        /// <inheritdoc />
        public bool Equals(IdentifierPACS other)
        {
            if (other.IsNull()) return false;
            // Same instance: returns true without comparing any fields.
            if (ReferenceEquals(this, other)) return true;
            // Every field must match. For example, two records that differ only in Pin, 1234
            // against 0, are not equal. IdentifierCodeShort is compared here but left out of
            // GetHashCode, which only makes hash collisions more likely.
            return
                IdentifierCode == other.IdentifierCode &&
                IdentifierCodeShort == other.IdentifierCodeShort &&
                TerritoryID == other.TerritoryID &&
                IssueCode == other.IssueCode &&
                Pin == other.Pin;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // A null argument, or an object of another type, fails this pattern test and yields
            // false. Instances of derived classes pass it.
            if (obj is IdentifierPACS x) return Equals(x);
            return false;
        }

        /// <inheritdoc />
        public override int GetHashCode() =>
            (int) System.HashCodeStable.Builder
                .With(TerritoryID).With(IdentifierCode).With(IssueCode).With(Pin);

        /// <summary>
        ///     Creates a copy of this object.
        /// </summary>
        /// <returns>Copy of this object.</returns>
        public IdentifierPACS Clone() => new IdentifierPACS()
                                         {
                                             IdentifierCode = IdentifierCode,
                                             IdentifierCodeShort = IdentifierCodeShort,
                                             TerritoryID = TerritoryID,
                                             IssueCode = IssueCode,
                                             Pin = Pin
                                         };

        /// <inheritdoc />
        object ICloneable.Clone() => Clone();
    }
}
