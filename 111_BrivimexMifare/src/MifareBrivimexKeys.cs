/*
 * Holds a master AES key and the per-sector key pairs under snake_case JSON names. It gives value
 * equality, a hash over the same keys, and a copy.
 */
using Brivimex.Mifare.Resources;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Brivimex.Mifare;

public class MifareBrivimexKeys : IEquatable<MifareBrivimexKeys>, ICloneable
{
     [TitleLocalized(typeof(MifareBrivimexKeysTitle))]
     [JsonProperty(PropertyName = "master_key")]
     public AESKey MasterKey { get; set; }

     [TitleLocalized(typeof(MifareBrivimexKeysTitle))]
     [JsonProperty(PropertyName = "keys_to_sectors_0_to_15")]
     public List<MifareKeyPair> KeysToSectors0To15 { get; set; }

    public bool Equals(MifareBrivimexKeys other)
    {
        if (other.IsNull()) return false;
        if (ReferenceEquals(this, other)) return true;
        // MasterKey compares through static object.Equals, so two null master keys count as equal;
        // otherwise AESKey's own Equals decides.
        return
            Equals(MasterKey, other.MasterKey) &&
            Enumerator.SequenceEqual(KeysToSectors0To15, other.KeysToSectors0To15);
    }

    public override bool Equals(object obj) => (obj is MifareBrivimexKeys item) && Equals(item);

    /// <summary>
    /// Each pair is fed to the builder as its (KeyA, KeyB) tuple, the same two keys that
    /// MifareKeyPair.Equals compares.
    /// </summary>
    public override int GetHashCode() =>
    (int) System.HashCodeStable.Builder
            .With(MasterKey)
            .With(KeysToSectors0To15.EmptyIfNull().Select(sectorKeyPair => (sectorKeyPair.KeyA, sectorKeyPair.KeyB)));

    public MifareBrivimexKeys Clone() =>
    new()
    {
        MasterKey = this.MasterKey.IsNotNull() ? new AESKey(this.MasterKey) : null,
        KeysToSectors0To15 = this.KeysToSectors0To15?.Select(sectorKeyPair => sectorKeyPair).ToList()
    };

    object ICloneable.Clone() => Clone();
}
