/*
 * Joins the Mifare settings tree with personalization data. Equality, hashing and cloning each
 * delegate to these two members, so a difference in any nested key or field makes two instances
 * unequal.
 */
using Newtonsoft.Json;
using System;

namespace Brivimex.Mifare;

public class MifareSystemSettings : IEquatable<MifareSystemSettings>, ICloneable
{
    [JsonProperty(PropertyName = "mifare")]
    public MifareSettings Mifare { get; set; }

    [JsonProperty(PropertyName = "personalization")]
    public MifarePersonalization Personalization { get; set; }

    public bool Equals(MifareSystemSettings other)
    {
        if (other.IsNull()) return false;
        if (ReferenceEquals(this, other)) return true;
        return
            Equals(this.Mifare, other.Mifare) &&
            Equals(Personalization, other.Personalization);
    }

    public override bool Equals(object obj) => (obj is MifareSystemSettings item) && Equals(item);

        public override int GetHashCode() =>
        (int)System.HashCodeStable.Builder
                .With(this.Mifare)
                .With(Personalization);

    public MifareSystemSettings Clone() =>
    new()
    {
        Mifare = this.Mifare?.Clone(),
        Personalization = Personalization?.Clone()
    };

    object ICloneable.Clone() => Clone();
}
