/*
 * Encodes a write of several MIFARE Classic keys, starting at a key number. The layout is one
 * key-number byte, one count byte, then that many six-byte keys.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Mifare;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.MfcKeyE2Write)]
    public class MfcKeyE2WriteArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "key_number")]
        public Byte KeyNumber { get; set; }
        [JsonProperty(PropertyName = "keys")]
        public List<MifareClassicKey> Keys { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            KeyNumber = reader.ReadByte();
            // The count is one byte, so at most 255 keys can be read; e.g. a count of 2 consumes
            // 12 more bytes.
            var keysCount = reader.ReadByte();

            Keys = new List<MifareClassicKey>();
            for (var i = 0; i < keysCount; i++)
                Keys.Add(new MifareClassicKey(reader.ReadSpan(FixedSizeImmutableByteArray<SizeConstraint.Exactly6>.Size)));
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(KeyNumber);
            // A null list is written as count 0, which ReadFrom turns back into an empty list, not
            // null.
            if (Keys.IsNotNull())
            {
                writer.Write(Keys.Count.ToByte());
                foreach (var key in Keys)
                    writer.Write(key.AsSpan());
            }
            else
                writer.Write((Byte)0);
        }

        public struct Native
        {
            public Byte KeyNumber;
            public Byte KeysCount;
            /// <summary>
            /// The keys follow the count inline; Native reaches them through this pointer.
            /// </summary>
            public unsafe Byte* Keys;
        }
    }

}
