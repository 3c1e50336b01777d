/*
 * Reads and writes protocol-buffer style bytes. VarInt encodes an unsigned value as little-endian
 * 7-bit groups with a continuation bit and can keep the exact bytes it was parsed from.
 * ProtocolBufferHelper builds on it: MsgHeader packs a field number and wire type into one varint
 * key, TryParseEmbeddedMessage walks a length-delimited message at a moving index and gathers its
 * fields into a dictionary, and the Build methods emit key, length and body in the same layout.
 */
namespace Transport.Parse
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Holds the decoded value together with its encoded bytes; enumerating yields those bytes, so
    /// a VarInt can be inserted straight into a byte list.
    /// </summary>
    internal sealed class VarInt : IEnumerable<byte>
    {
        internal readonly ulong Digital;
        private readonly IReadOnlyList<byte> _raw;
        private VarInt(ulong digital, IEnumerable<byte> raw)
        {
            Digital = digital;
            _raw = raw.ToList();
        }
        internal VarInt(ulong digital)
        {
            Digital = digital;
            List<byte> result = new();
            // Zero needs its own branch because the loop below adds nothing when digital starts at
            // 0.
            if (digital == 0) { result.Add(0); }
            else if (digital <= 0x7F) { result.Add((byte)digital); }
            else
            {
                while (digital > 0)
                {
                    // Each pass takes the low 7 bits and sets bit 7 while more bits remain; for
                    // 300 the passes give 0xAC and then 0x02.
                    byte data = (byte)(digital & 0x7F);
                    digital >>= 7;
                    if (digital > 0) data |= 0x80;
                    result.Add(data);
                }
            }
            _raw = result;
        }
        /// <summary>
        /// Decodes from position 0 and stops at the first byte below 0x80, ignoring anything after
        /// it; returns false for null or empty input, or when every byte has its continuation bit
        /// set.
        /// </summary>
        internal static bool TryParse(IReadOnlyList<byte> source, out ulong result)
        {
            result = 0;
            if (source == null || source.Count < 1) return false;
            for (int i = 0; i < source.Count; i++)
            {
                byte current = source[i];
                result |= (ulong)((long)(current & 0x7F) << (7 * i));
                if (current < 0x80) return true;
            }
            return false;
        }
        /// <summary>
        /// Wraps the slice it consumed, so the result enumerates the bytes from the original index
        /// up to the advanced one.
        /// </summary>
        internal static bool TryParse(List<byte> source, ref int index, out VarInt result)
        {
            int indexInitial = index;
            result = TryParse(source, ref index, out ulong digital)
                ? new VarInt(digital, source.GetRange(indexInitial, index - indexInitial))
                : null;
            return result is not null;
        }
        /// <summary>
        /// Decodes from index and moves index past every byte read; on false, index has still
        /// moved, so callers must treat that position as spent.
        /// </summary>
        internal static bool TryParse(List<byte> source, ref int index, out ulong result)
        {
            result = 0;
            if (source == null || source.Count < (index + 1)) return false;
            for (int i = 0; index < source.Count; i++)
            {
                byte current = source[index++];
                result |= (ulong)((long)(current & 0x7F) << (7 * i));
                if (current < 0x80) return true;
            }
            return false;
        }
        /// <summary>
        /// Equality and hash use only the decoded value, so two encodings of the same number
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is VarInt && (obj as VarInt).Digital == Digital;
        }


        public override int GetHashCode()
        {
            return Digital.GetHashCode();
        }
        public IEnumerator<byte> GetEnumerator()
        {
            return ((IEnumerable<byte>)_raw).GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<byte>)_raw).GetEnumerator();
        }
    }

    internal static class ProtocolBufferHelper
    {
        private sealed class MsgHeader
        {
            internal enum WireTypes : byte { VarInt, Int64, LengthDelimeted, StartGroup, EndGroup, Int32 }
            internal readonly WireTypes WireType;
            internal readonly ulong Number;
            internal MsgHeader(WireTypes wireType, ulong number)
            {
                WireType = wireType;
                Number = number;
            }
            internal static bool TryParse(IReadOnlyList<byte> source, out MsgHeader header)
            {
                header = null;
                if (!VarInt.TryParse(source, out ulong raw)) return false;
                // Type bits 6 or 7 fail the IsDefined check. Key byte 0x12 splits into wire type 2
                // (LengthDelimeted) and number 2.
                byte typeBits = (byte)(raw & 0x07);
                if (!Enum.IsDefined(typeof(WireTypes), typeBits)) return false;
                header = new MsgHeader((WireTypes)typeBits, raw >> 3);
                return true;
            }
            internal static bool TryParse(List<byte> source, ref int index, out MsgHeader header)
            {
                header = null;
                if (!VarInt.TryParse(source, ref index, out ulong raw)) return false;
                byte typeBits = (byte)(raw & 0x07);
                if (!Enum.IsDefined(typeof(WireTypes), typeBits)) return false;
                header = new MsgHeader((WireTypes)typeBits, raw >> 3);
                return true;
            }
            internal IEnumerable<byte> Build()
            {
                return new VarInt((Number << 3) | (byte)WireType);
            }
        }

        /// <summary>
        /// Reads only the first key. It returns the key's number when the field is
        /// length-delimited, the number is non-zero and at least two bytes exist; the length and
        /// body are not checked. Input starting 0x0A returns 1.
        /// </summary>
        internal static ulong? ParseMessageNumber(IReadOnlyList<byte> source)
        {
            if
            (
                source != null &&
                (source.Count >= 2) &&
                MsgHeader.TryParse(source, out MsgHeader header) &&
                header.WireType == MsgHeader.WireTypes.LengthDelimeted &&
                header.Number != 0
            ) return header.Number;
            return null;
        }
        /// <summary>
        /// On success, index ends just past the message and parameters maps each field number to
        /// its value; on failure, index is left partway through.
        /// </summary>
        internal static bool TryParseEmbeddedMessage(List<byte> source, ref int index, out ulong number, out Dictionary<ulong, object> parameters)
        {
            parameters = new();
            // number is 0 when the key is rejected; if the length fails afterwards, number already
            // holds the key's number.
            if (source == null || source.Count < index + 2 || !MsgHeader.TryParse(source, ref index, out MsgHeader header) || header.WireType != MsgHeader.WireTypes.LengthDelimeted || header.Number == 0)
            {
                number = 0;
                return false;
            }
            number = header.Number;
            if (!VarInt.TryParse(source, ref index, out ulong length))
            {
                return false;
            }
            if (length == 0) return true;
            // A zero length above is a valid empty message. Otherwise the declared length must fit
            // in the remaining bytes, so endIndex never passes the end of the list.
            if (length > (ulong)(source.Count - index)) return false;
            int endIndex = index + (int)length;

            while (index < endIndex)
            {
                if (!MsgHeader.TryParse(source, ref index, out MsgHeader pHeader)) return false;
                switch (pHeader.WireType)
                {
                    case MsgHeader.WireTypes.VarInt:
                        {
                            if (!VarInt.TryParse(source, ref index, out ulong value)) return false;
                            // The first varint value is stored as a ulong; a repeat turns it into
                            // a List<ulong>, and later repeats append to that list.
                            if (!parameters.TryGetValue(pHeader.Number, out object existValue))
                            {
                                parameters.Add(pHeader.Number, value);
                                break;
                            }
                            if (existValue is ulong)
                            {
                                parameters[pHeader.Number] = new List<ulong> { (ulong)existValue, value };
                                break;
                            }
                            if (existValue is List<ulong>)
                            {
                                (existValue as List<ulong>).Add(value);
                                break;
                            }
                            // Reached when the number already holds a length-delimited value, so
                            // mixing wire types under one number fails the parse.
                            return false;
                        }
                    case MsgHeader.WireTypes.LengthDelimeted:
                        {
                            // Body bytes are kept raw, not parsed further; repeats become a
                            // List<List<byte>>.
                            if (!TryParseRaw(source, ref index, out List<byte> value)) return false;
                            if (!parameters.TryGetValue(pHeader.Number, out object existValue))
                            {
                                parameters.Add(pHeader.Number, value);
                                break;
                            }
                            if (existValue is List<byte>)
                            {
                                parameters[pHeader.Number] = new List<List<byte>> { existValue as List<byte>, value };
                                break;
                            }
                            if (existValue is List<List<byte>>)
                            {
                                (existValue as List<List<byte>>).Add(value);
                                break;
                            }
                            return false;
                        }
                    case MsgHeader.WireTypes.Int32:
                        // Needs four bytes inside the message. BitConverter reads them in the
                        // machine's byte order, the value is stored as a ulong, and a number
                        // already present makes TryAdd fail.
                        if (index > endIndex - 4) return false;
                        if (!parameters.TryAdd(pHeader.Number, (ulong)BitConverter.ToUInt32(source.GetRange(index, 4).ToArray(), 0))) return false;
                        index += 4;
                        break;
                    default: return false;
                }
            }
            // A field that runs past endIndex ends the loop with index beyond it, so this check
            // rejects the message.
            return index == endIndex;
        }
        /// <summary>
        /// Prepends the length and then the key. Number 1 with body 08 01 yields 0A 02 08 01.
        /// </summary>
        internal static List<byte> BuildLengthDelimeted(ulong number, IEnumerable<byte> data)
        {
            List<byte> result = new(data);
            // The length is written as a varint ahead of the body.
            result.InsertRange(0, new VarInt((ulong)result.Count));
            result.InsertRange(0, new MsgHeader(MsgHeader.WireTypes.LengthDelimeted, number).Build());
            return result;
        }
        /// <summary>
        /// Takes the value first and the field number second; value 150 with field 1 yields 08 96
        /// 01.
        /// </summary>
        internal static List<byte> BuildVarintParameter(ulong varint, ulong paramNumber)
        {
            List<byte> result = new(new VarInt(varint));
            result.InsertRange(0, new MsgHeader(MsgHeader.WireTypes.VarInt, paramNumber).Build());
            return result;
        }
        /// <summary>
        /// The length is bounded only by the end of the list, not by any enclosing message;
        /// TryParseEmbeddedMessage's final index check covers that case.
        /// </summary>
        internal static bool TryParseRaw(List<byte> source, ref int index, out List<byte> result)
        {
            result = new List<byte>();
            if (source == null || source.Count < index + 1) return false;
            if (!VarInt.TryParse(source, ref index, out ulong length)) return false;
            if (length > (ulong)(source.Count - index)) return false;
            result = source.GetRange(index, (int)length);
            index = index + (int)length;
            return true;
        }
    }
}
