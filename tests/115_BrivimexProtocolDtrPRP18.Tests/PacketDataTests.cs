/*
 * Round-trips the reader protocol's packet types through their binary form: each packet is written
 * with ToArray and read back with ProjectAs, and the tests pin the exact bytes as well as the
 * values that return. They cover little-endian fixed fields, fixed-size UID fields behind a length
 * byte, length-prefixed and run-to-the-end data, string and time conversions, and the exceptions
 * for short buffers and oversized fields.
 */
using System.Buffers.Binary;
using Brivimex.AccessControl;
using Brivimex.Mifare;
using Brivimex.Protocol.Dtr.PRP18.PacketData;

namespace Brivimex.Protocol.Dtr.PRP18.Tests;

/// <summary>
/// The reader's packet data as the protocol writes and reads it.
/// </summary>
public class PacketDataTests
{
    /// <summary>
    /// Returns the written bytes together with the packet projected back from them, so a test can
    /// assert on the layout and on the decoded fields at once.
    /// </summary>
    private static (byte[] Bytes, T Back) RoundTrip<T>(T packet) where T : IBinaryProjectable, new()
    {
        var bytes = packet.ToArray();
        return (bytes, bytes.ProjectAs<T>());
    }

    [Fact]
    public void KeyAuthenticationPacketIsLaidOutAndReadBack()
    {
        var (bytes, back) = RoundTrip(new MfcAuthenticateKeyArguments
        {
            Block = 0x0104, KeyType = MifareKeyType.B, UID = new UID4("0A0B0C0D"), Key = Constants.MifareClassicDefaultKey
        });

        // Thirteen bytes: block 0x0104 little-endian as 04 01, the key type written as 0B, the
        // four UID bytes, then the six-byte key.
        Assert.Equal(Convert.FromHexString("04010B0A0B0C0DFFFFFFFFFFFF"), bytes);
        Assert.Equal((0x0104, MifareKeyType.B, "0A0B0C0D", "FFFFFFFFFFFF"), (back.Block, back.KeyType, back.UID.ToString(), back.Key.ToString()));
    }

    [Fact]
    public void FixedBlocksKeepTheirSizeForShortAndMissingUIDs()
    {
        var (shortBytes, shortBack) = RoundTrip(new ActivateA3Response { UID = [1, 2, 3, 4], SAK = SAKFlags.MifareClassic, MCA = 7 });
        var (missingBytes, missingBack) = RoundTrip(new ActivateA3Response());
        var (_, extended) = RoundTrip(new ActivateA4ExResponse { UsePPS = true, UID = [9, 8, 7, 6, 5, 4, 3], ATQA = 0x0344, SAK = 0x20, ATS = 5, FSCI = 8 });

        // UID length 4, then the UID in a seven-byte field padded with three zeros, SAK as 0x08
        // and MCA 7: ten bytes, the same size when no UID is set, which then reads back as null.
        Assert.Equal(new byte[] { 4, 1, 2, 3, 4, 0, 0, 0, 0x08, 7 }, shortBytes);
        Assert.Equal(new byte[] { 1, 2, 3, 4 }, shortBack.UID);
        Assert.Equal((SAKFlags.MifareClassic, (byte)7), (shortBack.SAK, shortBack.MCA));
        Assert.Equal(shortBytes.Length, missingBytes.Length);
        Assert.Null(missingBack.UID);
        Assert.Equal(new byte[] { 9, 8, 7, 6, 5, 4, 3 }, extended.UID);
        Assert.Equal((true, (ushort)0x0344, (byte)0x20, (byte)5, (byte)8), (extended.UsePPS, extended.ATQA, extended.SAK, extended.ATS, extended.FSCI));
    }

    [Fact]
    public void VariableDataIsLengthPrefixedCountPrefixedOrRunsToTheEnd()
    {
        var blocks = new List<MifareBlock> { new(new byte[16]), new(Enumerable.Repeat((byte)0xAB, 16).ToArray()) };

        var (apduBytes, apdu) = RoundTrip(new ExchangeAPDUArguments { Data = [0x00, 0xA4, 0x04] });
        var (_, empty) = RoundTrip(new ExchangeAPDUArguments { Data = [] });
        var (writeBytes, write) = RoundTrip(new MfpSl3BlockWriteArguments { Encrypted = true, Block = 0x4004, Blocks = blocks });
        var (sectorBytes, sector) = RoundTrip(new MfcSectorReadResponse { Blocks = blocks });
        var (readBytes, read) = RoundTrip(new MfpSl3BlockReadArguments { ReadMaced = true, Block = 0x4004, BlockCount = 2 });

        // A two-byte little-endian length of 3 precedes the APDU; empty data reads back as null
        // rather than an empty array.
        Assert.Equal(new byte[] { 3, 0, 0x00, 0xA4, 0x04 }, apduBytes);
        Assert.Equal(new byte[] { 0x00, 0xA4, 0x04 }, apdu.Data);
        Assert.Null(empty.Data);
        // The write packet has a five-byte header ending in the block count 2, followed by the two
        // 16-byte blocks; the sector response has no header at all, so its blocks are read from
        // the 32 bytes to the end.
        Assert.Equal(new byte[] { 1, 0, 0x04, 0x40, 2 }, writeBytes[..5]);
        Assert.Equal(5 + 32, writeBytes.Length);
        Assert.Equal((true, (ushort)0x4004), (write.Encrypted, write.Block));
        Assert.Equal(blocks, write.Blocks);
        Assert.Equal(32, sectorBytes.Length);
        Assert.Equal(blocks, sector.Blocks);
        Assert.Equal(new byte[] { 0, 1, 0, 0x04, 0x40, 2 }, readBytes);
        Assert.Equal(((ushort)0x4004, (ushort)2), (read.Block, read.BlockCount));
    }

    [Fact]
    public void ReaderIdIndicationAndKeyTypeAreConverted()
    {
        var (idBytes, id) = RoundTrip(new ReaderIDGetResponse { ID = "PRP18-0042" });
        var (indicationBytes, indication) = RoundTrip(new IndicationArguments { UseLed = true, Duration = TimeSpan.FromSeconds(1.5) });
        var key = AESKey.Generate();
        var (aesBytes, aes) = RoundTrip(new AesKeyWriteArguments { KeyNumber = 3, KeyType = MifareKeyType.AES, Key = key });
        var (desBytes, des) = RoundTrip(new AesKeyWriteArguments { KeyType = MifareKeyType.Triple_DES });

        // The ID takes a fixed 20-byte field whatever its length; 1.5 seconds is written as 15,
        // one unit per 100 ms; the key type is written as 1 for AES and 0 for Triple DES, and the
        // packet stays 18 bytes even with no key set.
        Assert.Equal(20, idBytes.Length);
        Assert.Equal("PRP18-0042", id.ID);
        Assert.Equal(new byte[] { 1, 0, 15 }, indicationBytes);
        Assert.Equal(TimeSpan.FromSeconds(1.5), indication.Duration);
        Assert.Equal(((byte)3, (byte)1, MifareKeyType.AES, key), (aesBytes[0], aesBytes[1], aes.KeyType, aes.Key));
        Assert.Equal((18, (byte)0, MifareKeyType.Triple_DES), (desBytes.Length, desBytes[1], des.KeyType));
    }

    [Fact]
    public void ShortPacketOrOversizedFieldThrows()
    {
        var packet = new MfcAuthenticateKeyArguments { UID = new UID4("0A0B0C0D") }.ToArray();

        // A 13-byte authentication packet cut by one byte, or nine bytes given to the ten-byte
        // activation response, fails the read; an ID one character over 20, or 2000 bytes of A3
        // data, fails the write, with ThrowsAny accepting any ArgumentException subtype.
        Assert.Throws<ArgumentOutOfRangeException>(() => packet.AsSpan(0, packet.Length - 1).ProjectAs<MfcAuthenticateKeyArguments>());
        Assert.Throws<ArgumentOutOfRangeException>(() => new byte[9].ProjectAs<ActivateA3Response>());
        Assert.ThrowsAny<ArgumentException>(() => new ReaderIDGetResponse { ID = new string('7', 21) }.ToArray());
        Assert.ThrowsAny<ArgumentException>(() => new ExchangeA3Arguments { Data = new byte[2000] }.ToArray());
    }
}
