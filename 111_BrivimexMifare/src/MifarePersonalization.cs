/*
 * Holds issuer and territory identifiers under JSON names; these two fields are the only ones
 * compared, hashed and copied.
 */
using Newtonsoft.Json;
using System;

namespace Brivimex.Mifare;

public class MifarePersonalization : IEquatable<MifarePersonalization>, ICloneable
{
    [JsonProperty(PropertyName = "issuer")]
    public string Issuer { get; set; }

    [JsonProperty(PropertyName = "territory_id")]
    public ulong TerritoryId { get; set; }

    public bool Equals(MifarePersonalization other)
    {
        if (other.IsNull()) return false;
        if (ReferenceEquals(this, other)) return true;
        // String == is ordinal and case-sensitive, and it treats two null issuers as equal.
        return Issuer == other.Issuer && TerritoryId == other.TerritoryId;
    }

    public override bool Equals(object obj) => (obj is MifarePersonalization item) && Equals(item);

    public override int GetHashCode() =>
    (int)System.HashCodeStable.Builder
            .With(Issuer)
            .With(TerritoryId);

    public MifarePersonalization Clone() =>
    new()
    {
        Issuer = this.Issuer,
        TerritoryId = this.TerritoryId
    };

    object ICloneable.Clone() => Clone();
}
