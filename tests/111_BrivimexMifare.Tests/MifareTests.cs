/*
 * Checks the Mifare settings model: a helper builds one configuration with freshly generated
 * security keys, and the tests round-trip it through JSON, run it through MifareSettingsValidator,
 * inspect the generated per-sector key table, split raw sector data into blocks and refuse keys of
 * the wrong length. Each test builds its own settings, so edits in one test never reach another.
 */
using System.Json.Serialization;
using Brivimex.Mifare.Validation;
using FluentValidation;

namespace Brivimex.Mifare.Tests;

public class MifareTests
{
    /// <summary>
    /// Builds a new object on every call, with newly generated Security keys each time; the 12 hex
    /// characters of the Classic key make the six bytes that MifareClassicKey accepts.
    /// </summary>
    private static MifareSettings Settings() => new()
    {
        MifareRead = new MifareReadSettings
        {
            ReadMifarePlusMode = MifarePlusModeType.BrivimexProtected,
            ReadMifareClassicMode = MifareClassicModeType.UIDProtected,
            SectorNumber = 5,
            MifarePlusKeyA = new AESKey(Constants.WELL_KNOWN_READ_KEY),
            MifareClassicKeyA = new MifareClassicKey("A0A1A2A3A4A5")
        },
        Security = MifareSecuritySettings.Generate()
    };

    [Fact]
    public void GeneratedSettingsAreValidAndKeepTheirKeysThroughJson()
    {
        var settings = Settings();

        var json = settings.ToJsonString();
        var read = json.FromJson<MifareSettings>();

        Assert.True(new MifareSettingsValidator().Validate(settings).IsValid);
        // The JSON property names are snake_case, as the key shows; the check of sector 9 below
        // confirms that a single key pair survives the round trip, not just the settings as a
        // whole.
        Assert.Contains("\"mifare_classic_key_a\":\"A0A1A2A3A4A5\"", json);
        Assert.Equal(settings, read);
        Assert.Equal(settings.Security.MifareBrivimex.KeysToSectors0To15[9], read.Security.MifareBrivimex.KeysToSectors0To15[9]);
    }

    [Fact]
    public void GeneratedKeysShareTheReadKeyAndTheKeysOfTheSystemSectors()
    {
        var keys = MifareSecuritySettings.Generate().MifareBrivimex.KeysToSectors0To15;

        Assert.Equal(Constants.SECTOR_COUNT, keys.Count);
        // The first three sectors all use the well-known read key as KeyA, sectors 1 and 2 also
        // share KeyB, and sectors 3 and 4 carry identical pairs.
        Assert.All(keys.Take(3), pair => Assert.Equal(new AESKey(Constants.WELL_KNOWN_READ_KEY), pair.KeyA));
        Assert.Equal(keys[1].KeyB, keys[2].KeyB);
        Assert.Equal(keys[3], keys[4]);
        Assert.Equal(Constants.FOREIGN_SECTOR_COUNT, keys.Skip(Constants.FOREIGN_SECTOR_START).Select(pair => pair.KeyA).Distinct().Count());
    }

    [Fact]
    public void SettingsWithMissingOrMiscountedKeysOrSectorZeroAreRefused()
    {
        var settings = Settings();
        // Three faults at once: the list drops to 15 entries, the master key is removed and sector
        // 0 is chosen; Order sorts the property names, so the check doesn't depend on the order
        // the validator runs its rules.
        settings.Security.MifareBrivimex.KeysToSectors0To15.RemoveAt(15);
        settings.Security.MifareBrivimex.MasterKey = null;
        settings.MifareRead.SectorNumber = 0;

        var result = new MifareSettingsValidator().Validate(settings);

        Assert.Equal(new[] { "MifareRead.SectorNumber", "Security.MifareBrivimex.KeysToSectors0To15", "Security.MifareBrivimex.MasterKey" }, result.Errors.Select(error => error.PropertyName).Order());
        Assert.Contains(result.Errors, error => error.ErrorMessage == "the number of elements in the list exceeds the allowed number (16)");
    }

    [Fact]
    public void SectorIsReadAsThreeBlocksPaddedWithZeros()
    {
        // The 40 bytes fill block 0 with 1–16 and block 1 with 17–32, leaving 8 bytes for block 2,
        // which is padded with 8 zeros to make 16.
        var data = Enumerable.Range(1, 40).Select(value => (byte)value).ToArray();

        var blocks = data.ToMifareSectorBlocks();

        Assert.Equal(Constants.MifareBlocksInSectorCount, blocks.Count);
        Assert.Equal(data.Skip(16).Take(16), blocks[1]);
        Assert.Equal(data.Skip(32).Concat(new byte[8]), blocks[2]);
    }

    [Fact]
    public void KeyOfTheWrongLengthIsRefused()
    {
        // Ten hex characters are five bytes, one short of a Classic key; twelve are six bytes, too
        // few for an AES key.
        Assert.Throws<ArgumentOutOfRangeException>(() => new MifareClassicKey("A0A1A2A3A4"));
        Assert.Throws<ArgumentOutOfRangeException>(() => new AESKey("A0A1A2A3A4A5"));
    }
}
