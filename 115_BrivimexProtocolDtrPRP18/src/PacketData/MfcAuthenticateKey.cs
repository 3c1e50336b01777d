/*
 * Builds the argument payloads for two MIFARE Classic authentication commands: one supplies a
 * six-byte key inline, the other names a stored key by number and version. Both start with the
 * same fields in the same order: a two-byte block number with the low byte first, one key-type
 * byte, and a four-byte UID. ReadFrom and WriteTo must keep that order, because nothing on the
 * wire marks where one field ends. A missing UID or key is written as zeros of its fixed width, so
 * every field keeps its offset.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Brivimex.AccessControl;
using Brivimex.Mifare;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    /// <summary>
    /// These arguments carry the key itself, 2 + 1 + 4 + 6 = 13 bytes on the wire.
    /// </summary>
    [Name(CommandType.MfcAutenticateKey)]
    public class MfcAuthenticateKeyArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "block")]
        public UInt16 Block { get; set; }
        [JsonProperty(PropertyName = "key_type")]
        public MifareKeyType KeyType { get; set; }
        [JsonProperty(PropertyName = "uid")]
        public UID4 UID { get; set; }
        [JsonProperty(PropertyName = "key")]
        public MifareClassicKey Key { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            Block = reader.ReadLowHighUInt16();
            // The key-type byte is cast straight to the enum, so a value with no named member is
            // kept rather than rejected.
            KeyType = (MifareKeyType)reader.ReadByte();
            // The UID and key are read at the fixed widths their size constraints give, 4 and 6
            // bytes.
            UID = new UID4(reader.ReadSpan(FixedSizeImmutableByteArray<SizeConstraint.Exactly4>.Size));
            Key = new MifareClassicKey(reader.ReadSpan(FixedSizeImmutableByteArray<SizeConstraint.Exactly6>.Size));
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.WriteLowHigh(Block);
            writer.Write(KeyType.ToByte());
            // Zero-filling a null UID keeps the key at byte offset 7 (after block 0–1, key type 2
            // and UID 3–6), where ReadFrom expects it.
            if (UID.IsNotNull())
                writer.Write(UID.AsSpan());
            else
                writer.WriteZeroes(FixedSizeImmutableByteArray<SizeConstraint.Exactly4>.Size);
            if (Key.IsNotNull())
                writer.Write(Key.AsSpan());
            else
                writer.WriteZeroes(FixedSizeImmutableByteArray<SizeConstraint.Exactly6>.Size);
        }

        /// <summary>
        /// Native lists the fields in wire order, with the block number split into its low and high
        /// bytes.
        /// </summary>
        public struct Native
        {
            public Byte Blockow;
            public Byte BlockHigh;
            public Byte KeyType;
            public UIDBuffer _UID;
            public KeyBuffer _Key;

            [StructLayout(LayoutKind.Sequential, Size = 6)]
            [UnsafeValueType]
            public struct KeyBuffer
            {
                public byte FixedElementField;
            }

            [StructLayout(LayoutKind.Sequential, Size = 7)]
            [UnsafeValueType]
            public struct UIDBuffer
            {
                public byte FixedElementField;
            }
        }
    }

    /// <summary>
    /// These arguments name a stored key instead: the shared seven-byte prefix is followed by key
    /// number and key version, each two bytes with the low byte first, 11 bytes in all.
    /// </summary>
    [Name(CommandType.MfcAuthenticateKeyNumber)]
    public class MfcAuthenticateKeyNumberArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "block")]
        public UInt16 Block { get; set; }
        [JsonProperty(PropertyName = "key_type")]
        public MifareKeyType KeyType { get; set; }
        [JsonProperty(PropertyName = "uid")]
        public UID4 UID { get; set; }
        [JsonProperty(PropertyName = "key_number")]
        public UInt16 KeyNumber { get; set; }
        [JsonProperty(PropertyName = "key_version")]
        public UInt16 KeyVersion { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            Block = reader.ReadLowHighUInt16();
            KeyType = (MifareKeyType)reader.ReadByte();
            UID = new UID4(reader.ReadSpan(FixedSizeImmutableByteArray<SizeConstraint.Exactly4>.Size));
            // The key number and version follow the UID directly, e.g. bytes 05 00 01 00 give key
            // number 5, version 1.
            KeyNumber = reader.ReadLowHighUInt16();
            KeyVersion = reader.ReadLowHighUInt16();
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.WriteLowHigh(Block);
            writer.Write(KeyType.ToByte());
            // A null UID becomes four zeros so that the key number stays at offset 7.
            if (UID.IsNotNull())
                writer.Write(UID.AsSpan());
            else
                writer.WriteZeroes(FixedSizeImmutableByteArray<SizeConstraint.Exactly4>.Size);
            writer.WriteLowHigh(KeyNumber);
            writer.WriteLowHigh(KeyVersion);
        }

        public struct Native
        {
            public Byte BlockLow;
            public Byte BlockHigh;
            public Byte KeyType;
            public UIDBuffer _UID;
            public Byte KeyNumberLow;
            public Byte KeyNumberHigh;
            public Byte KeyVersionLow;
            public Byte KeyVersionHigh;

            [StructLayout(LayoutKind.Sequential, Size = 7)]
            [UnsafeValueType]
            public struct UIDBuffer
            {
                public byte FixedElementField;
            }
        }

    }
}
