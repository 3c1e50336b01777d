/*
 * Converts the AesKeyWrite arguments between properties and raw bytes through the Native struct.
 * The record is 18 bytes: key number, key type byte and 16 key bytes. The key type byte carries
 * only one distinction, AES or not.
 */
using Newtonsoft.Json;
using Brivimex.Mifare;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.AesKeyWrite)]
    public class AesKeyWriteArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "number")]
        public byte KeyNumber { get; set; }

        [JsonProperty(PropertyName = "type")]
        public MifareKeyType KeyType { get; set; }

        [JsonProperty(PropertyName = "key")]
        public AESKey Key { get; set; }

        public unsafe void ReadFrom(ref SpanReader reader)
        {
            var span = reader.ReadSpan(sizeof(Native));
            var natives = MemoryMarshal.Cast<byte, Native>(span);
            var native = natives[0];
            KeyNumber = native.KeyNumber;
            // Only the value 1 maps to AES; 0 and every other byte become Triple_DES.
            KeyType = native.KeyType == 1
                ? MifareKeyType.AES
                : MifareKeyType.Triple_DES;
            Key = new AESKey(native.Key);
        }

        public unsafe void WriteTo(ref SpanWriter writer)
        {
            // Native starts zeroed, so a null Key sends 16 zero key bytes.
            Native native = new Native();
            native.KeyNumber = KeyNumber;
            // Any key type other than AES is written as the byte for false, so it reads back as
            // Triple_DES.
            native.KeyType = (KeyType == MifareKeyType.AES).ToByte();
            (Key)?.AsSpan().CopyTo(native.Key);
            var bytes = new System.ReadOnlySpan<byte>(Unsafe.AsPointer(ref native), sizeof(Native));
            writer.Write(bytes);
        }

        public unsafe struct Native
        {
            public byte KeyNumber;
            public byte KeyType;
            public unsafe System.Span<byte> Key => new System.Span<byte>(Unsafe.AsPointer(ref _Key[0]), 16);
            private fixed byte _Key[16];
        }
    }
}
