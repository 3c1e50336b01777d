/*
 * Records a physical medium's type, UID, issuer and master flag. Instances compare field by field,
 * hash the same fields, and clone into a new instance.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Brivimex.AccessControl
{
    /// <summary>
    /// Physical media details; Type and BrivimexMaster are left out of JSON when they hold their
    /// default values.
    /// </summary>
    public class IdentifierMedia : IEquatable<IdentifierMedia>, ICloneable
    {
        [JsonProperty(PropertyName = "type", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(IdentifierMediaType.Undefined)]
        public IdentifierMediaType Type { get; set; }

        [JsonProperty(PropertyName = "uid")]
        public IdentifierCode UID { get; set; }

        [JsonProperty(PropertyName = "issuer")]
        public string Issuer { get; set; }

        [JsonProperty(PropertyName = "brivimex_master", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool BrivimexMaster { get; set; }

        #region IEquatable<>

        /// <summary>
        /// Null never equals. UID is compared with IdentifierCode's ==, so a UID and its
        /// zero-padded form count as equal, while Issuer is compared ordinally.
        /// </summary>
        public bool Equals(IdentifierMedia other)
        {
            if (other.IsNull()) return false;
            if (ReferenceEquals(this, other)) return true;

            return Type == other.Type &&
                   UID == other.UID &&
                   Issuer == other.Issuer &&
                   BrivimexMaster == other.BrivimexMaster;
        }

        #endregion

        #region Overrides

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return (obj is IdentifierMedia identifierMedia) && Equals(identifierMedia);
        }

        /// <inheritdoc />
        public override int GetHashCode() => (int)HashCodeStable.Builder
            .With(Type)
            .With(UID)
            .With(Issuer)
            .With(BrivimexMaster);

        #endregion

        #region ICloneable

        /// <summary>
        /// UID is a readonly struct whose buffer is only handed out as a read-only span or a copied
        /// array. Sharing it between the clone and the original therefore leaves each unchanged by
        /// the other.
        /// </summary>
        public IdentifierMedia Clone() => new IdentifierMedia
        {
            Type = Type,
            UID = UID,
            Issuer = Issuer,
            BrivimexMaster = BrivimexMaster
        };

        object ICloneable.Clone() => Clone();

        #endregion
    }
}
