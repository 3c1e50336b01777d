/*
 * Defines three settings groups: card read parameters, the security key set, and a wrapper holding
 * one of each. Each group has value equality, a hash over the same fields, and a Clone in which
 * null members stay null. MifareSecuritySettings.Generate builds a full random key set, then ties
 * some sector keys to fixed or shared values.
 */
using Brivimex.Mifare.Resources;
using Brivimex.UISchema.Attributes;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Brivimex.Mifare;

public class MifareReadSettings : IEquatable<MifareReadSettings>, ICloneable
{
    [UIControlCatalog]
    [TitleLocalized(typeof(MifareReadSettingsTitle))]
    [JsonProperty(PropertyName = "read_mifare_plus_mode")]
    [JsonRequired]
    public MifarePlusModeType ReadMifarePlusMode { get; set; }

    [UIControlCatalog]
    [TitleLocalized(typeof(MifareReadSettingsTitle))]
    [JsonProperty(PropertyName = "read_mifare_classic_mode")]
    [JsonRequired]
    public MifareClassicModeType ReadMifareClassicMode { get; set; }

    [UIControlNumber(MinValue = 1, MaxValue = 31)]
    [TitleLocalized(typeof(MifareReadSettingsTitle))]
    [JsonProperty(PropertyName = "sector_number")]
    [JsonRequired]
    public ushort SectorNumber { get; set; } = 1;

    [UIControlAesKey]
    [TitleLocalized(typeof(MifareReadSettingsTitle))]
    [JsonProperty(PropertyName = "mifare_plus_key_a")]
    public AESKey MifarePlusKeyA { get; set; }

    [UIControlMifareClassicKey]
    [TitleLocalized(typeof(MifareReadSettingsTitle))]
    [JsonProperty(PropertyName = "mifare_classic_key_a")]
    public MifareClassicKey MifareClassicKeyA { get; set; }

    public bool Equals(MifareReadSettings other)
    {
        if (other.IsNull()) return false;
        if (ReferenceEquals(this, other)) return true;
        // Keys compare by static object.Equals: they are equal when both are null, or otherwise
        // when their own Equals agrees.
        return
            ReadMifarePlusMode == other.ReadMifarePlusMode &&
            ReadMifareClassicMode == other.ReadMifareClassicMode &&
            SectorNumber == other.SectorNumber &&
            Equals(MifarePlusKeyA, other.MifarePlusKeyA) &&
            Equals(MifareClassicKeyA, other.MifareClassicKeyA);
    }

    public override bool Equals(object obj) => (obj is MifareReadSettings item) && Equals(item);

    public override int GetHashCode() =>
    (int)System.HashCodeStable.Builder
            .With(ReadMifarePlusMode)
            .With(ReadMifareClassicMode)
            .With(SectorNumber)
            .With(MifarePlusKeyA)
            .With(MifareClassicKeyA);

    public MifareReadSettings Clone() =>
    new()
    {
        ReadMifarePlusMode = ReadMifarePlusMode,
        ReadMifareClassicMode = ReadMifareClassicMode,
        SectorNumber = SectorNumber,
        MifarePlusKeyA = MifarePlusKeyA.IsNotNull() ? new AESKey(MifarePlusKeyA) : null,
        MifareClassicKeyA = MifareClassicKeyA.IsNotNull() ? new MifareClassicKey(MifareClassicKeyA) : null
    };

    object ICloneable.Clone() => Clone();
}

public class MifareSecuritySettings : IEquatable<MifareSecuritySettings>, ICloneable
{
    [TitleLocalized(typeof(MifareSecuritySettingsTitle))]
    [JsonProperty(PropertyName = "mifare_brivimex")]
    public MifareBrivimexKeys MifareBrivimex { get; set; }

    [TitleLocalized(typeof(MifareSecuritySettingsTitle))]
    [JsonProperty(PropertyName = "encrypt_pan_code_key")]
    public AESKey EncryptPanCodeKey { get; set; }

    public bool Equals(MifareSecuritySettings other)
    {
        if (other.IsNull()) return false;
        if (ReferenceEquals(this, other)) return true;
        // Static object.Equals defers to MifareBrivimexKeys.Equals, so the comparison reaches the
        // master key and every sector key.
        return
            Equals(MifareBrivimex, other.MifareBrivimex) &&
            Equals(EncryptPanCodeKey, other.EncryptPanCodeKey);
    }

    public override bool Equals(object obj) => (obj is MifareSecuritySettings item) && Equals(item);

    public override int GetHashCode() =>
    (int) System.HashCodeStable.Builder
            .With(MifareBrivimex)
            .With(EncryptPanCodeKey);

    public MifareSecuritySettings Clone() =>
    new()
    {
        MifareBrivimex = MifareBrivimex?.Clone(),
        EncryptPanCodeKey = EncryptPanCodeKey.IsNotNull() ? new AESKey(EncryptPanCodeKey) : null
    };

    object ICloneable.Clone() => Clone();

    /// <summary>
    /// This method generates keys that are used before
    /// Brivimex SSO (SSO2) !!
    /// </summary>
    public static MifareSecuritySettings Generate()
    {
        // Take bounds the generator to SECTOR_COUNT, so indices 0 to 15 exist for the edits below,
        // which overwrite some of the random keys.
        var keys = new MifareSecuritySettings
        {
            MifareBrivimex = new()
            {
                MasterKey = AESKey.Generate(),
                KeysToSectors0To15 = Enumerator.Generate(() => Tuple.Create(AESKey.Generate(), AESKey.Generate()), null)
                    .Take(Constants.SECTOR_COUNT)
                    .Select(keys => new MifareKeyPair(keys.Item1, keys.Item2))
                    .ToList()
            },
            EncryptPanCodeKey = AESKey.Generate()
        };

        // Не должен изменяться при пересоздании SSO2 ключей
        for(int i = 0; i < 3; i++)
        {
            // KeyA of sectors 0, 1 and 2 gets the fixed read key from Constants, each as its own
            // AESKey object.
            keys.MifareBrivimex.KeysToSectors0To15[i].KeyA = new AESKey(Constants.WELL_KNOWN_READ_KEY);
        }

        // Copying into a new AESKey gives sector 2 the value of sector 1's KeyB without sharing
        // the object. Together with the common KeyA, sectors 1 and 2 end with equal pairs.
        keys.MifareBrivimex.KeysToSectors0To15[2].KeyB = new AESKey(keys.MifareBrivimex.KeysToSectors0To15[1].KeyB);

        // Sector 4 takes both keys of sector 3, so those two sectors hold one pair of values;
        // sector 3 and sectors 5 to 15 keep their own random keys.
        keys.MifareBrivimex.KeysToSectors0To15[4].KeyA = new AESKey(keys.MifareBrivimex.KeysToSectors0To15[3].KeyA);
        keys.MifareBrivimex.KeysToSectors0To15[4].KeyB = new AESKey(keys.MifareBrivimex.KeysToSectors0To15[3].KeyB);
        return keys;
    }
}

/// <summary>
/// Sits at the top of the Mifare settings tree; equality, hash and Clone each delegate to the read
/// and security groups, and null groups stay null in a clone.
/// </summary>
public class MifareSettings : IEquatable<MifareSettings>, ICloneable
{
    [UIGroup]
    [TitleLocalized(typeof(MifareSettingsTitle))]
    [JsonProperty(PropertyName = "mifare_read")]
    public MifareReadSettings MifareRead { get; set; }

    [UIControlMifareSecuritySettings]
    [TitleLocalized(typeof(MifareSettingsTitle))]
    [JsonProperty(PropertyName = "security")]
    public MifareSecuritySettings Security { get; set; }

    public bool Equals(MifareSettings other)
    {
        if (other.IsNull()) return false;
        if (ReferenceEquals(this, other)) return true;
        return
            Equals(MifareRead, other.MifareRead) &&
            Equals(Security, other.Security);
    }

    public override bool Equals(object obj) => (obj is MifareSettings item) && Equals(item);

    public override int GetHashCode() =>
    (int)System.HashCodeStable.Builder
            .With(MifareRead)
            .With(Security);

    public MifareSettings Clone() =>
    new()
    {
        MifareRead = this.MifareRead?.Clone(),
        Security = this.Security?.Clone()
    };

    object ICloneable.Clone() => Clone();
}
