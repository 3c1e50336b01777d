/*
 * Pairs two AES keys, A and B, for one sector under JSON names. Equality covers both keys, and the
 * copy builds a new AESKey object for each.
 */
using Newtonsoft.Json;
using Brivimex.UISchema.Attributes;
using System;

namespace Brivimex.Mifare;

public class MifareKeyPair : IEquatable<MifareKeyPair>, ICloneable
{
    [UIControlAesKey]
    [JsonProperty(PropertyName = "key_a")]
    public AESKey KeyA { get; set; }

    [UIControlAesKey]
    [JsonProperty(PropertyName = "key_b")]
    public AESKey KeyB { get; set; }

    public MifareKeyPair() { }

    public MifareKeyPair(AESKey keyA, AESKey keyB)
    {
        KeyA = keyA;
        KeyB = keyB;
    }

    public MifareKeyPair(string keyA, string keyB)
    {
        KeyA = new AESKey(keyA);
        KeyB = new AESKey(keyB);
    }

    public bool Equals(MifareKeyPair other)
    {
        if (other.IsNull()) return false;
        if (ReferenceEquals(this, other)) return true;
        // Both keys compare with static object.Equals, so two null A keys count as equal when the
        // B keys also match.
        return
            Equals(KeyA, other.KeyA) &&
            Equals(KeyB, other.KeyB);
    }

    public override bool Equals(object obj) => (obj is MifareKeyPair item) && Equals(item);

    public override int GetHashCode() =>
    (int)System.HashCodeStable.Builder
            .With(KeyA)
            .With(KeyB);


    public MifareKeyPair Clone() =>
    new()
    {
        KeyA = new AESKey(KeyA),
        KeyB = new AESKey(KeyB)
    };

    object ICloneable.Clone() => Clone();
}
