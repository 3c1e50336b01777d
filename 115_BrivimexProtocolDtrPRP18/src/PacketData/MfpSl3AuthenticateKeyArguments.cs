/*
 * Encodes MIFARE Plus SL3 authentication arguments: a First flag, a block number as two bytes with
 * the low byte first, then a 16-byte AES key. ReadFrom and WriteTo handle the fields in the same
 * order, and a missing key is written as 16 zeros so the payload keeps its length.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Brivimex.Mifare;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.MfpSl3AutenticateKey)]
    public class MfpSl3AuthenticateKeyArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "first")]
        public Boolean First { get; set; }
        [JsonProperty(PropertyName = "block")]
        public UInt16 Block { get; set; }
        [JsonProperty(PropertyName = "key")]
        public AESKey Key { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            First = reader.ReadBool();
            // The block number comes after the flag, so the flag has to be read first.
            Block = reader.ReadLowHighUInt16();
            // The key width comes from the size constraint used for the AES key, 16 bytes.
            Key = new AESKey(reader.ReadSpan(FixedSizeImmutableByteArray<SizeConstraint.Exactly16>.Size));
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(First);
            writer.WriteLowHigh(Block);
            // Zeros stand in for a null key so that a reader still finds 16 key bytes.
            if (Key.IsNotNull())
                writer.Write(Key.AsSpan());
            else
                writer.WriteZeroes(FixedSizeImmutableByteArray<SizeConstraint.Exactly16>.Size);
        }

        /// <summary>
        /// Native gives the wire layout: one byte each for the flag and the two block-number bytes,
        /// then the 16-byte key, 19 bytes in all.
        /// </summary>
        public struct Native
        {
            public byte First;
            public byte BlockLow;
            public byte BlockHigh;
            public Key _Key;

            [StructLayout(LayoutKind.Sequential, Size = 16)]
            [UnsafeValueType]
            public struct Key
            {
                public byte FixedElementField;
            }
        }
    }
}
