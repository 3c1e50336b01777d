/*
 * Extension methods that convert between bytes, numbers, strings, dates, enums and types, plus
 * helpers for hashing, reflection, null checks and per-object data. Many members are thin wrappers
 * over helper types such as BCD, Hex, EndianBitConverter, Enum<T> and HashCodeStable, so the exact
 * rules live there. The Span and array overloads of each byte reader funnel into one ReadOnlySpan
 * overload, and the multi-byte readers pad short input through the private To helper. Three static
 * caches at the end of the class hold shared state: a weak table of per-object dictionaries, and
 * two concurrent dictionaries that memoize attribute lookups per type. The string parsers for
 * integer types narrower than long go through ulong parsing and keep only the low bits.
 */
using System.Buffers;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Json.Serialization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using NodaTime;

// ReSharper disable MethodOverloadWithOptionalParameter

namespace System
{
  using static Xtensions;

  /// <summary>
  /// Static container for all the extensions. The file imports it with using static, so members
  /// call each other unqualified, for example IsFalse, Not and IsMinOrMax.
  /// </summary>
  public static class Xtensions
  {
    /// <summary>
    /// Each BCD pair forwards to the BCD helper for the same width, so the digit packing rules are
    /// decided there and are the same whether the call is written as an extension or directly.
    /// </summary>
    public static byte FromBCD(this byte @this) => BCD.FromBCD(@this);

    public static byte ToBCD(this byte @this) => BCD.ToBCD(@this);

    public static ushort FromBCD(this ushort @this) => BCD.FromBCD(@this);

    public static ushort ToBCD(this ushort @this) => BCD.ToBCD(@this);

    public static uint FromBCD(this uint @this) => BCD.FromBCD(@this);

    public static uint ToBCD(this uint @this) => BCD.ToBCD(@this);

    public static ulong FromBCD(this ulong @this) => BCD.FromBCD(@this);

    public static ulong ToBCD(this ulong @this) => BCD.ToBCD(@this);

    /// <summary>
    /// Returns a read-only view over the array's own memory, not a copy. The byte readers below
    /// build on it and then slice to a start index. An out-of-range start or length throws from
    /// AsSpan.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ReadOnlySpan<byte> AsReadOnlySpan(this byte[] @this)
      => @this.AsSpan();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ReadOnlySpan<byte> AsReadOnlySpan(this byte[] @this, int start)
      => @this.AsSpan(start);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ReadOnlySpan<byte> AsReadOnlySpan(this byte[] @this, int start, int length)
      => @this.AsSpan(start, length);

    /// <summary>
    /// Options are passed straight to Convert; Base64FormattingOptions.InsertLineBreaks breaks the
    /// output into lines, and None gives one unbroken line.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToBase64String(this byte[] @this, Base64FormattingOptions options = Base64FormattingOptions.None)
      => Convert.ToBase64String(@this, options);

    /// <summary>
    /// All the byte-to-hex overloads end here, and Hex.BytesToHexString decides the letter case and
    /// separators.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToHexString(this ReadOnlySpan<byte> @this)
      => Hex.BytesToHexString(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToHexString(this Span<byte> @this)
      => Hex.BytesToHexString(@this);

    /// <summary>
    /// Converts length bytes starting at startIndex, and both must lie inside the array. Example:
    /// for {0x01, 0x02, 0x03} with startIndex 1 and length 2, the span covers 0x02 and 0x03.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToHexString(this byte[] @this, int startIndex, int length)
      => @this.AsSpan(startIndex, length).ToHexString();

    /// <summary>
    /// Without arguments the whole array is converted. A startIndex equal to the array length gives
    /// an empty span rather than an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToHexString(this byte[] @this, int startIndex = 0)
      => @this.AsSpan(startIndex).ToHexString();

    /// <summary>
    /// Encoding.UTF8.GetBytes writes no byte-order mark, and a null string throws
    /// ArgumentNullException.
    /// </summary>
    public static byte[] ToUTF8ByteArray(this string @this) => Encoding.UTF8.GetBytes(@this);

    /// <summary>
    /// Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of throwing, so a round
    /// trip through ToUTF8ByteArray is exact only for text that was valid to begin with.
    /// </summary>
    public static string ToUTF8String(this byte[] @this) => Encoding.UTF8.GetString(@this);

    /// <summary>
    /// True when every byte is zero. An empty array also counts as blank, because All holds when
    /// there are no elements.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsBlank(this byte[] @this)
      => @this.All(x => x == 0);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNotBlank(this byte[] @this)
      => IsBlank(@this).IsFalse();

    /// <summary>
    /// Short-circuits: when IsEmpty reports true, the byte scan in IsBlank is skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsEmptyOrBlank(this byte[] @this)
      => @this.IsEmpty() || IsBlank(@this);

    /// <summary>
    /// Each primitive is serialized through EndianBitConverter. A null endianness is passed on
    /// unchanged, and EndianBitConverter decides what byte order that means.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] ToByteArray(this bool @this)
      => EndianBitConverter.GetBytes(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] ToByteArray(this char @this, Endianness? endianness = null)
      => EndianBitConverter.GetBytes(@this, endianness);

    /// <summary>
    /// The sbyte is reinterpreted as a byte before it is serialized, so -1 becomes the single byte
    /// 0xFF. One byte has no byte order, so null is passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] ToByteArray(this sbyte @this)
      => EndianBitConverter.GetBytes((byte) @this, null);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] ToByteArray(this byte @this)
      => EndianBitConverter.GetBytes(@this, null);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] ToByteArray(this short @this, Endianness? endianness = null)
      => EndianBitConverter.GetBytes(@this, endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] ToByteArray(this ushort @this, Endianness? endianness = null)
      => EndianBitConverter.GetBytes(@this, endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] ToByteArray(this int @this, Endianness? endianness = null)
      => EndianBitConverter.GetBytes(@this, endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] ToByteArray(this uint @this, Endianness? endianness = null)
      => EndianBitConverter.GetBytes(@this, endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] ToByteArray(this long @this, Endianness? endianness = null)
      => EndianBitConverter.GetBytes(@this, endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] ToByteArray(this ulong @this, Endianness? endianness = null)
      => EndianBitConverter.GetBytes(@this, endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] ToByteArray(this float @this, Endianness? endianness = null)
      => EndianBitConverter.GetBytes(@this, endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] ToByteArray(this double @this, Endianness? endianness = null)
      => EndianBitConverter.GetBytes(@this, endianness);

    /// <summary>
    /// Not routed through To, so there is no padding here. How many bytes are read, and how an
    /// empty span is handled, is decided by EndianBitConverter.ToBoolean.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool ToBool(this ReadOnlySpan<byte> @this)
      => EndianBitConverter.ToBoolean(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool ToBool(this Span<byte> @this)
      => ((ReadOnlySpan<byte>) @this).ToBool();

    /// <summary>
    /// Each array overload slices from startIndex to the end of the array and forwards to its
    /// ReadOnlySpan overload. The readable length is therefore whatever remains after startIndex,
    /// and a startIndex beyond the length throws from Slice.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool ToBool(this byte[] @this, int startIndex = 0)
      => @this.AsReadOnlySpan().Slice(startIndex).ToBool();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static char ToChar(this ReadOnlySpan<byte> @this, Endianness? endianness = null)
      => EndianBitConverter.ToChar(@this, endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static char ToChar(this Span<byte> @this, Endianness? endianness = null)
      => ((ReadOnlySpan<byte>) @this).ToChar(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static char ToChar(this byte[] @this, int startIndex = 0, Endianness? endianness = null)
      => @this.AsReadOnlySpan().Slice(startIndex).ToChar(endianness);

    /// <summary>
    /// Reads only the first byte and reinterprets it, so 0x80 gives -128. Any further bytes are
    /// ignored, and an empty span throws IndexOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this ReadOnlySpan<byte> @this)
      => (sbyte) @this[0];

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this Span<byte> @this)
      => ((ReadOnlySpan<byte>) @this).ToSByte();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this byte[] @this, int startIndex = 0)
      => @this.AsReadOnlySpan().Slice(startIndex).ToSByte();

    /// <summary>
    /// Returns the first byte and ignores the rest. An empty span throws IndexOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this ReadOnlySpan<byte> @this)
      => @this[0];

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this Span<byte> @this)
      => ((ReadOnlySpan<byte>) @this).ToByte();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this byte[] @this, int startIndex = 0)
      => @this.AsReadOnlySpan().Slice(startIndex).ToByte();

    /// <summary>
    /// Like the other multi-byte readers, this goes through To with the type's size, so a span
    /// shorter than two bytes is padded at the end instead of failing in the converter.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this ReadOnlySpan<byte> @this, Endianness? endianness = null)
      => To(@this,
            endianness,
            EndianBitConverter.ToInt16,
            sizeof(short));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this Span<byte> @this, Endianness? endianness = null)
      => ((ReadOnlySpan<byte>) @this).ToShort(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this byte[] @this, int startIndex = 0, Endianness? endianness = null)
      => @this.AsReadOnlySpan().Slice(startIndex).ToShort(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this ReadOnlySpan<byte> @this, Endianness? endianness = null)
      => To(@this,
            endianness,
            EndianBitConverter.ToUInt16,
            sizeof(ushort));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this Span<byte> @this, Endianness? endianness = null)
      => ((ReadOnlySpan<byte>) @this).ToUShort(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this byte[] @this, int startIndex = 0, Endianness? endianness = null)
      => @this.AsReadOnlySpan().Slice(startIndex).ToUShort(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this ReadOnlySpan<byte> @this, Endianness? endianness = null)
      => To(@this,
            endianness,
            EndianBitConverter.ToInt32,
            sizeof(int));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this Span<byte> @this, Endianness? endianness = null)
      => ((ReadOnlySpan<byte>) @this).ToInt(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this byte[] @this, int startIndex = 0, Endianness? endianness = null)
      => @this.AsReadOnlySpan().Slice(startIndex).ToInt(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this ReadOnlySpan<byte> @this, Endianness? endianness = null)
      => To(@this,
            endianness,
            EndianBitConverter.ToUInt32,
            sizeof(uint));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this Span<byte> @this, Endianness? endianness = null)
      => ((ReadOnlySpan<byte>) @this).ToUInt(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this byte[] @this, int startIndex = 0, Endianness? endianness = null)
      => @this.AsReadOnlySpan().Slice(startIndex).ToUInt(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this ReadOnlySpan<byte> @this, Endianness? endianness = null)
      => To(@this,
            endianness,
            EndianBitConverter.ToInt64,
            sizeof(long));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this Span<byte> @this, Endianness? endianness = null)
      => ((ReadOnlySpan<byte>) @this).ToLong(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this byte[] @this, int startIndex = 0, Endianness? endianness = null)
      => @this.AsReadOnlySpan().Slice(startIndex).ToLong(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this ReadOnlySpan<byte> @this, Endianness? endianness = null)
      => To(@this,
            endianness,
            EndianBitConverter.ToUInt64,
            sizeof(ulong));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this Span<byte> @this, Endianness? endianness = null)
      => ((ReadOnlySpan<byte>) @this).ToULong(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this byte[] @this, int startIndex = 0, Endianness? endianness = null)
      => @this.AsReadOnlySpan().Slice(startIndex).ToULong(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(this ReadOnlySpan<byte> @this, Endianness? endianness = null)
      => To(@this,
            endianness,
            EndianBitConverter.ToSingle,
            sizeof(float));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(this Span<byte> @this, Endianness? endianness = null)
      => ((ReadOnlySpan<byte>) @this).ToFloat(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(this byte[] @this, int startIndex = 0, Endianness? endianness = null)
      => @this.AsReadOnlySpan().Slice(startIndex).ToFloat(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(this ReadOnlySpan<byte> @this, Endianness? endianness = null)
      => To(@this,
            endianness,
            EndianBitConverter.ToDouble,
            sizeof(double));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(this Span<byte> @this, Endianness? endianness = null)
      => ((ReadOnlySpan<byte>) @this).ToDouble(endianness);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(this byte[] @this, int startIndex = 0, Endianness? endianness = null)
      => @this.AsReadOnlySpan().Slice(startIndex).ToDouble(endianness);

    
    /// <summary>
    /// Shared reader behind the multi-byte span conversions. A span with at least TSize bytes goes
    /// to the converter whole, not trimmed. A shorter span is copied into the front of a new stack
    /// buffer of TSize bytes, which C# zero-initializes by default, so the missing trailing bytes
    /// read as zero. Example: reading an int from {0x01, 0x02} converts {0x01, 0x02, 0x00, 0x00}.
    /// Its numeric value then depends on the byte order the converter applies.
    /// </summary>
    private static T To<T>(ReadOnlySpan<byte> data, Endianness? endianness, ConverterDelegate<T> converter, int TSize)
      where T : struct
    {
      // Longer input is passed through unchanged, and the converter decides which leading bytes it
      // reads.
      if (data.Length >= TSize) return converter(data, endianness);
      
      Span<byte> newData = stackalloc byte[TSize];
      // CopyTo fills from index 0, so the padding always lands after the data whatever the
      // endianness. An empty span reads as all zero bytes.
      data.CopyTo(newData);
      return converter(newData, endianness);
    }

    /// <summary>
    /// Shifts the high 8 bits down and keeps the low byte through the int ToByte overload's 0xFF
    /// mask. The arithmetic shift brings sign bits in for negative values, but the mask drops them.
    /// Example: 0x1234 gives 0x12, and -1 gives 0xFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte HiByte(this short @this)
      => (@this >> 8).ToByte();

    /// <summary>
    /// The short ToByte overload masks with 0xFF, so 0x1234 gives 0x34.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte LoByte(this short @this)
      => @this.ToByte();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte HiByte(this ushort @this)
      => (@this >> 8).ToByte();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte LoByte(this ushort @this)
      => @this.ToByte();

    /// <summary>
    /// The tuple lists Low first. High is shifted into the upper byte and OR-ed with Low, so (Low:
    /// 0x34, High: 0x12) gives 0x1234.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort MakeWord(this (byte Low, byte High) @this)
      => (ushort) ((@this.High) << 8 | @this.Low);

    /// <summary>
    /// Shifts the top 16 bits down and masks them through the int ToUShort overload. 0x12345678
    /// gives 0x1234, and for negative values only bits 16 to 31 survive the mask.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort HiWord(this int @this)
      => (@this >> 16).ToUShort();

    /// <summary>
    /// ToUShort(int) masks with 0xFFFF, so 0x12345678 gives 0x5678.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort LoWord(this int @this)
      => @this.ToUShort();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort HiWord(this uint @this)
      => (@this >> 16).ToUShort();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort LoWord(this uint @this)
      => @this.ToUShort();

    /// <summary>
    /// High is widened to uint before the 16-bit shift and then OR-ed with Low, so (Low: 0x5678,
    /// High: 0x1234) gives 0x12345678.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint MakeDWord(this (ushort Low, ushort High) @this)
      => (uint) (@this.High) << 16 | @this.Low;

    /// <summary>
    /// Table-driven 8-bit CRC. Each byte is XOR-ed into the running value, and the result indexes
    /// the table on the Crc8Maxim type to give the next value. With a null initial the start value
    /// is 0x5a, and an empty input returns that start value unchanged. No final step follows the
    /// loop, so passing one chunk's result as initial for the next chunk gives the same value as a
    /// single pass over both.
    /// </summary>
    public static byte Crc8Maxim(this ReadOnlySpan<byte> @this, byte? initial = null)
    {
      var crc = initial ?? 0x5a;
      foreach (var octet in @this)
      {
        // crc ^ octet is promoted to int but stays within 0..255, because both operands are bytes.
        crc = global::System.Crc8Maxim.CrcTable[crc ^ octet];
      }

      return crc;
    }

    public static byte Crc8Maxim(this Span<byte> @this, byte? initial = null)
      => ((ReadOnlySpan<byte>) @this).Crc8Maxim(initial);

    public static byte Crc8Maxim(this byte[] @this, byte? initial = null)
      => @this.AsReadOnlySpan().Crc8Maxim(initial);

    /// <summary>
    /// Compares only the date part, so any time of day on the first or last representable day
    /// counts, not just the exact MinValue or MaxValue.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsMinOrMax(this DateTime @this)
      => @this.Date == DateTime.MinValue.Date || @this.Date == DateTime.MaxValue.Date;

    /// <summary>
    /// Here "valid" only means the value is not on either extreme day. default(DateTime) equals
    /// MinValue, so it is not valid.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsValid(this DateTime @this)
      => IsMinOrMax(@this).Not();

    /// <summary>
    /// Without a format provider, the current culture supplies the calendar and the ':' time
    /// separator. The Kind is not written, so local and UTC values with the same clock reading
    /// print the same text.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToISO8601String(this DateTime @this)
      => @this.ToString("yyyy-MM-ddTHH:mm:ss");

    /// <summary>
    /// FFF drops trailing zero digits and drops the dot when the fraction is zero, so half a second
    /// prints as .5 and a whole second prints with no fraction.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToISO8601WithMillisecondsString(this DateTime @this)
      => @this.ToString("yyyy-MM-ddTHH:mm:ss.FFF");

    /// <summary>
    /// Only month and day are written, each as two digits after a leading double dash, for example
    /// --03-07.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToISO8601MonthDayString(this DateTime @this)
      => @this.ToString("--MM-dd");

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToISO8601DateString(this DateTime @this)
      => @this.ToString("yyyy-MM-dd");

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToISO8601TimeString(this DateTime @this)
      => @this.ToString("HH:mm:ss");

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToISO8601TimeWithMillisecondsString(this DateTime @this)
      => @this.ToString("HH:mm:ss.FFF");

    /// <summary>
    /// Uses the invariant culture and requires exactly this pattern, so a trailing Z, an offset or
    /// a fraction makes it throw FormatException. The parsed value has Kind Unspecified.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime ToISO8601DateTime(this string @this)
      => DateTime.ParseExact(@this, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

    /// <summary>
    /// When parsing, FFF accepts zero to three fractional digits, but the dot is still expected by
    /// the pattern.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime ToISO8601DateTimeWithMilliseconds(this string @this)
      => DateTime.ParseExact(@this, "yyyy-MM-ddTHH:mm:ss.FFF", CultureInfo.InvariantCulture);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime ToISO8601MonthDay(this string @this)
      => DateTime.ParseExact(@this, "--MM-dd", CultureInfo.InvariantCulture);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime ToISO8601Date(this string @this)
      => DateTime.ParseExact(@this, "yyyy-MM-dd", CultureInfo.InvariantCulture);

    /// <summary>
    /// The text has no date, so the result takes today's date and the parsed time of day.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime ToISO8601Time(this string @this)
      => DateTime.ParseExact(@this, "HH:mm:ss", CultureInfo.InvariantCulture);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime ToISO8601TimeWithMilliseconds(this string @this)
      => DateTime.ParseExact(@this, "HH:mm:ss.FFF", CultureInfo.InvariantCulture);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTimeOffset ToISO8601DateTimeOffset(this string @this)
      => DateTime.ParseExact(@this, "yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime ToISO8601DateTimeOffsetWithMilliseconds(this string @this)
      => DateTime.ParseExact(@this, "yyyy-MM-ddTHH:mm:ss.FFFzzz", CultureInfo.InvariantCulture);

    /// <summary>
    /// NodaTime ignores the Kind and keeps the calendar date as written on the clock.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static LocalDate ToNodaLocalDate(this DateTime @this)
      => LocalDate.FromDateTime(@this);

    /// <summary>
    /// Goes through LocalDateTime and keeps only its TimeOfDay, ignoring the Kind as well.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static LocalTime ToNodaLocalTime(this DateTime @this)
      => LocalDateTime.FromDateTime(@this).TimeOfDay;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static LocalDateTime ToNodaLocalDateTime(this DateTime @this)
      => LocalDateTime.FromDateTime(@this);

    /// <summary>
    /// The DateTimeOffset constructor treats a Utc value as offset zero, and Local or Unspecified
    /// values with the local zone's offset. An Unspecified time is therefore read as local time
    /// before the milliseconds from the epoch are measured.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToUnixMilliseconds(this DateTime @this)
      => new DateTimeOffset(@this).ToUnixTimeMilliseconds();

    /// <summary>
    /// Returns a zero-tick value marked Local. DateTime equality compares ticks only, so any
    /// zero-tick value takes this branch whatever its Kind.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime ToUnixEpochMinIfDefault(this DateTime @this)
      => @this == default ? new DateTime(0L, DateTimeKind.Local) : @this;

    /// <summary>
    /// A null and a zero-tick value both map to the same zero-tick Local value. Any other value is
    /// returned unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime ToUnixEpochMinIfDefault(this DateTime? @this )
      => @this.IsNull() || @this.Value == default ? new DateTime(0L, DateTimeKind.Local) : @this.Value;

    /// <summary>
    /// The number is read as UTC seconds since the Unix epoch and then shifted to the machine's
    /// local zone, so 0 gives the epoch instant in local clock time. Values outside the range
    /// FromUnixTimeSeconds accepts throw.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime UnixEpochSecondsToDateTime(this long @this)
      => DateTimeOffset.FromUnixTimeSeconds(@this).LocalDateTime;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime UnixEpochSecondsToDateTime(this int @this) => DateTimeOffset.FromUnixTimeSeconds(@this).LocalDateTime;
  
    /// <summary>
    /// Rebuilds the value from its parts and drops ticks below one millisecond while keeping the
    /// Kind. Example: 12:00:00.1234567 becomes 12:00:00.123.
    /// </summary>
    public static DateTime ToMillisecondsPersision(this DateTime @this)
      => new DateTime(@this.Year, @this.Month, @this.Day, @this.Hour, @this.Minute, @this.Second, @this.Millisecond, @this.Kind);
    
    /// <summary>
    /// Unlike the DateTime overload, this compares whole instants. DateTimeOffset equality compares
    /// UTC instants, so only the exact MinValue or MaxValue instant matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsMinOrMax(this DateTimeOffset @this)
      => @this == DateTimeOffset.MinValue || @this == DateTimeOffset.MaxValue;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsValid(this DateTimeOffset @this)
      => IsMinOrMax(@this).Not();

    /// <summary>
    /// Writes the shortest form that keeps the non-zero fields. Non-zero milliseconds give up to
    /// seven fractional digits, non-zero seconds give seconds, a non-zero hour or minute gives
    /// hours and minutes, and otherwise only the date is written. The branches test Millisecond
    /// first, so a value with milliseconds also shows seconds even when Second is 0. Example: 10:30
    /// at +02:00 ends in T10:30+02:00, and the same time at offset zero ends in T10:30Z.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToISO8601String(this DateTimeOffset @this)
    {
      // A zero offset is written as a literal Z appended outside the format string, and any other
      // offset is written by zzz.
      var hasOffset = @this.Offset != TimeSpan.Zero;
      if (@this.Millisecond > 0)
      {
        // FFFFFFF trims trailing zeros, so 250 ms prints as .25.
        return hasOffset ? @this.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz") : @this.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFF") + "Z";
      }
      else if (@this.Second > 0)
      {
        return hasOffset ? @this.ToString("yyyy-MM-ddTHH:mm:sszzz") : @this.ToString("yyyy-MM-ddTHH:mm:ss") + "Z";
      }
      else if (@this.Minute > 0 || @this.Hour > 0)
      {
        return hasOffset ? @this.ToString("yyyy-MM-ddTHH:mmzzz") : @this.ToString("yyyy-MM-ddTHH:mm") + "Z";
      }
      
      // Midnight values end up here and keep only the date followed by Z or the offset.
      return hasOffset ? @this.ToString("yyyy-MM-ddzzz") : @this.ToString("yyyy-MM-dd") + "Z";
    }

    /// <summary>
    /// Always writes the offset with zzz, even at zero, unlike ToISO8601String, which switches to
    /// Z.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToISO8601WithMillisecondsString(this DateTimeOffset @this)
      => @this.ToString("yyyy-MM-ddTHH:mm:ss.FFFzzz");

    /// <summary>
    /// ZonedDateTime.FromDateTimeOffset uses the value's own fixed offset. The local date is
    /// therefore the one shown in that offset, not the one in the machine's zone.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static LocalDate ToNodaLocalDate(this DateTimeOffset @this)
    => ZonedDateTime.FromDateTimeOffset(@this).LocalDateTime.Date;

    /// <summary>
    /// Same conversion as ToNodaLocalDate, keeping the wall-clock time in the value's own offset.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static LocalTime ToNodaLocalTime(this DateTimeOffset @this)
      => ZonedDateTime.FromDateTimeOffset(@this).LocalDateTime.TimeOfDay;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static LocalDateTime ToNodaLocalDateTime(this DateTimeOffset @this)
      => ZonedDateTime.FromDateTimeOffset(@this).LocalDateTime;

    /// <summary>
    /// Equality is by UTC instant, so only the zero instant is replaced. Every other value is
    /// returned unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTimeOffset ToUnixEpochMinIfDefault(this DateTimeOffset @this)
      => @this == default ? LocalUnixEpochMin() : @this;

    /// <summary>
    /// A null and the zero instant both map to the value from LocalUnixEpochMin.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTimeOffset ToUnixEpochMinIfDefault(this DateTimeOffset? @this)
      => @this.IsNull() || @this.Value == default ? LocalUnixEpochMin() : @this.Value;

    /// <summary>
    /// Builds the earliest value that can carry the machine's base UTC offset. A positive offset
    /// can't be put on tick 0 directly, because the UTC instant would fall below the minimum and
    /// the constructor would throw. MinValue is shifted into that offset instead, so at +02:00 the
    /// clock reads 02:00. For a zero or negative offset, tick 0 with that offset is valid.
    /// BaseUtcOffset does not include daylight saving.
    /// </summary>
    private static DateTimeOffset LocalUnixEpochMin()
    {
      var offset = TimeZoneInfo.Local.BaseUtcOffset;
      return offset > TimeSpan.Zero ? DateTimeOffset.MinValue.ToOffset(offset) : new DateTimeOffset(0L, offset);
    }

    /// <summary>
    /// First tries the listed exact patterns with the invariant culture, forms with an offset
    /// before forms without one. With AssumeLocal, text that has no offset gets the machine's local
    /// offset, so a date-only string gives local midnight of that day. If no pattern matches, it
    /// falls back to DateTimeOffset.TryParse with the current culture, which accepts many other
    /// layouts and can decide the result.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToDateTimeOffset(this string @this, out DateTimeOffset result)
      => DateTimeOffset.TryParseExact(@this,
          new[]
          {
            "yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz", "yyyy-MM-ddTHH:mm:ss.FFFzzz", "yyyy-MM-ddTHH:mm:sszzz", "yyyy-MM-ddTHH:mmzzz", "yyyy-MM-ddTHHZ", "yyyy-MM-ddTHHzzz", "yyyy-MM-ddzzz",
            "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFF", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm", "yyyy-MM-ddTHH", "yyyy-MM-dd",
          },
          CultureInfo.InvariantCulture,
          DateTimeStyles.AssumeLocal,
          out result)
      || DateTimeOffset.TryParse(@this, out result);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTimeOffset ToDateTimeOffset(this string @this)
    {
      // Applies the same rules as TryToDateTimeOffset.
      if (TryToDateTimeOffset(@this, out var result)) return result;

      // The message includes the rejected text, which may be null or empty.
      throw new FormatException($"{@this} is not a valid {typeof(DateTimeOffset)}");
    }
    
    /// <summary>
    /// Rebuilds the value from its parts and drops sub-millisecond ticks, keeping the original
    /// offset rather than converting.
    /// </summary>
    public static DateTimeOffset ToMillisecondsPersision(this DateTimeOffset @this)
      => new DateTimeOffset(@this.Year, @this.Month, @this.Day, @this.Hour, @this.Minute, @this.Second, @this.Millisecond, @this.Offset);
    
    /// <summary>
    /// Each end becomes its wall-clock time in its own offset. A null end stays null through the ?.
    /// operator.
    /// </summary>
    public static LocalDateTimeInterval ToLocalDateTimeInterval(this DateTimeOffsetInterval @this)
      => new LocalDateTimeInterval(@this.Start?.ToNodaLocalDateTime(), @this.End?.ToNodaLocalDateTime());

    /// <summary>
    /// Joins the method's text, its declaring type and the target's hash code into one string and
    /// hashes that string. A static delegate has a null Target, which adds nothing. Two delegates
    /// to the same method on equal-hashing targets give the same value.
    /// </summary>
    public static int GetHashCode2(this Delegate me) => $"{me.Method}{me.Method.DeclaringType}{me.Target?.GetHashCode()}".GetHashCode();
    
    /// <summary>
    /// Applies the evaluator to a value that is not null; a null value gives the default.
    /// </summary>
    public static TResult With<T, TResult>(this T @this, Func<T, TResult> evaluator) => @this.IsNull() ? default : evaluator(@this);

    /// <summary>
    /// Hands the value and the two optional callbacks to DisposableWrapper, which decides when each
    /// callback runs.
    /// </summary>
    public static DisposableWrapper<T> AsDisposable<T>(this T @this, Action<T> onDisposing = null, Action<T> onDisposeUnmanaged = null)
      => new DisposableWrapper<T>(@this, onDisposing, onDisposeUnmanaged);
    
    /// <summary>
    /// Formats the number with the current culture and parses the text after the first dot as an
    /// integer. Example: 3.25 formats as "3.25" and gives 25.
    /// </summary>
    public static int GetNumberDoubleDigits(this double @this)
    {
      var s = @this.ToString();
      return int.Parse(s.Substring(s.IndexOf(".") + 1));
    }

    /// <summary>
    /// Looks up the field whose name matches the value's ToString text and reads attribute T from
    /// it. A value with no matching field finds no member and returns null; this includes an
    /// undeclared number or a flags combination, whose text lists several names.
    /// </summary>
    public static T GetAttribute<T>(this Enum @this) where T : Attribute
      => @this.GetType().GetMember(@this.ToString())
              .FirstOrDefault(member => member.MemberType == MemberTypes.Field)
              ?.GetCustomAttribute<T>();

    /// <summary>
    /// Same field lookup as GetAttribute, returning every T on the field, or null when no field
    /// matches.
    /// </summary>
    public static IEnumerable<T> GetAttributes<T>(this Enum @this) where T : Attribute
      => @this.GetType().GetMember(@this.ToString())
              .FirstOrDefault(member => member.MemberType == MemberTypes.Field)
              ?.GetCustomAttributes<T>();

    /// <summary>
    /// The constrained generic overloads from here on delegate to Enum&lt;T&gt;, so their caching
    /// and their handling of undefined values are set there.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Attribute GetAttribute<T>(this T @this, Type attributeType) where T : Enum
      => Enum<T>.GetAttribute(@this, attributeType);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static IEnumerable<Attribute> GetAttributes<T>(this T @this, Type attributeType) where T : Enum
      => Enum<T>.GetAttributes(@this, attributeType);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToUnderlyingValue<T>(this T @this) where T : Enum
      => Enum<T>.GetUnderlyingValue(@this);

    /// <summary>
    /// Formats the underlying value as a plain decimal integer: a member with value 5 gives "5".
    /// Because the value comes back as long, negative underlying values keep their sign.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToValueString<T>(this T @this) where T : Enum
      => Enum<T>.GetUnderlyingValue(@this).ToString("D");

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToSerializationString<T>(this T @this) where T : Enum
      => Enum<T>.GetSerializationStringValue(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string GetDisplayName<T>(this T @this) where T : Enum
      => Enum<T>.GetDisplayName(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string GetDescription<T>(this T @this) where T : Enum
      => Enum<T>.GetDescription(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string GetTitleLocalized<T>(this T @this, CultureInfo culture = null) where T : Enum
      => Enum<T>.GetTitleLocalized(@this, culture);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static LocalizedString TitleAvailableCulturesGet<T>(this T @this) where T : Enum
      => Enum<T>.TitleAvailableCulturesGet(@this);
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static NameLocalizedTitle NameLocalizedTitleGet<T>(this T @this, CultureInfo culture = null) where T : Enum
      => Enum<T>.NameLocalizedTitleGet(@this, culture);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string GetDescriptionLocalized<T>(this T @this, CultureInfo culture = null) where T : Enum
      => Enum<T>.GetDescriptionLocalized(@this, culture);

    /// <summary>
    /// Parses each string to T with ToEnum, so every string must be accepted by
    /// Enum&lt;T&gt;.Parse. Enum&lt;T&gt;.FoldFlags then combines the parsed values.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T FoldFlags<T>(this IEnumerable<string> @this) where T : Enum
      => Enum<T>.FoldFlags(@this.Select(x => ToEnum<T>(x)));

    /// <summary>
    /// Splits the value into single flags through Enum&lt;T&gt;.UnfoldFlags and maps each to its
    /// serialization string, returning a new list on every call.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static List<string> UnfoldFlagsToSerialzationStrings<T>(this T @this) where T : Enum
      => Enum<T>.UnfoldFlags(@this).Select(x => x.ToSerializationString()).ToList();

    /// <summary>
    /// Gets the underlying value from Enum&lt;T&gt; and narrows it with the ToByte overload that
    /// matches its type. The sibling overloads below do the same for the other widths.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte<T>(this T @this) where T : Enum
      => Enum<T>.GetValueConvertable(@this).ToByte();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte<T>(this T @this) where T : Enum
      => Enum<T>.GetValueConvertable(@this).ToSByte();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort<T>(this T @this) where T : Enum
      => Enum<T>.GetValueConvertable(@this).ToShort();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort<T>(this T @this) where T : Enum
      => Enum<T>.GetValueConvertable(@this).ToUShort();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt<T>(this T @this) where T : Enum
      => Enum<T>.GetValueConvertable(@this).ToInt();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt<T>(this T @this) where T : Enum
      => Enum<T>.GetValueConvertable(@this).ToUInt();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong<T>(this T @this) where T : Enum
      => Enum<T>.GetValueConvertable(@this).ToLong();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong<T>(this T @this) where T : Enum
      => Enum<T>.GetValueConvertable(@this).ToULong();

    /// <summary>
    /// Factory for ConditionalWeakTable.GetValue. It ignores the key object and creates a fresh
    /// ConcurrentDictionary for each owner the first time that owner is accessed.
    /// </summary>
    private static IDictionary<string, object> StorageFactory(object a) => new ConcurrentDictionary<string, object>();

    /// <summary>
    /// Attaches a keyed value to any object without changing its type. The object's dictionary
    /// lives in _extendedData, so the entries last only while the owner is reachable. A null value
    /// removes the key instead of storing null, and a null owner is ignored.
    /// </summary>
    public static void SetExtendedData(this object @this, string key, object value)
    {
      if (@this.IsNotNull())
      {
        // GetValue creates the dictionary atomically on first use, so concurrent first writers end
        // up sharing one dictionary.
        var dictionary = _extendedData.GetValue(@this, StorageFactory);

        // Removing a missing key just returns false, so clearing an absent key has no effect.
        if (value.IsNotNull()) dictionary[key] = value;
        else dictionary.Remove(key);
      }
    }

    /// <summary>
    /// A missing key and a value of another type both give default(T), and this overload can't tell
    /// the two apart.
    /// </summary>
    public static T GetExtendedData<T>(this object @this, string key) => GetExtendedData(@this, key) is T t ? t : default(T);
    /// <summary>
    /// Reading also creates an empty dictionary for the owner on the first call, because GetValue
    /// is used rather than a lookup-only call. A null owner returns null.
    /// </summary>
    public static object GetExtendedData(this object @this, string key)
    {
      object value = null;
      if (@this != null) _extendedData.GetValue(@this, StorageFactory).TryGetValue(key, out value);
      return value;
    }
    
    /// <summary>
    /// Hashes are folded one at a time through HashCodeStable, for example
    /// a.CombineHashCode(b).CombineHashCode(c).
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int CombineHashCode(this int @this, int hash) => HashCodeStable.CombineHashCodes(@this, hash);

    /// <summary>
    /// The compiler picks the overload by static type, with object as the fallback. A byte array or
    /// string typed as object therefore goes through the object overload, not the specialized one.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHashCodeStable(this object @this) => HashCodeStable.GetHashCode(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHashCodeStable(this byte[] @this) => HashCodeStable.GetHashCode(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHashCodeStable(this string @this) => HashCodeStable.GetHashCode(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHashCodeStable(this JToken @this) => HashCodeStable.GetHashCode(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHashCodeStable<T>(this IEnumerable<T> @this) => HashCodeStable.GetHashCode(@this);

    /// <summary>
    /// Key and Value have type-parameter types, so each is hashed through the object overload, and
    /// the two results are then combined in that order.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHashCodeStable<T1, T2>(this KeyValuePair<T1, T2> @this) => HashCodeStable.CombineHashCodes(@this.Key.GetHashCodeStable(), @this.Value.GetHashCodeStable());

    /// <summary>
    /// The tuple overloads hash each item left to right through the object overload and combine the
    /// results. Swapping two items can therefore change the result, depending on CombineHashCodes.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHashCodeStable<T1, T2>(this (T1, T2) @this) => HashCodeStable.CombineHashCodes(@this.Item1.GetHashCodeStable(), @this.Item2.GetHashCodeStable());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHashCodeStable<T1, T2, T3>(this (T1, T2, T3) @this) => HashCodeStable.CombineHashCodes(@this.Item1.GetHashCodeStable(), @this.Item2.GetHashCodeStable(), @this.Item3.GetHashCodeStable());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHashCodeStable<T1, T2, T3, T4>(this (T1, T2, T3, T4) @this)
      => HashCodeStable.CombineHashCodes(@this.Item1.GetHashCodeStable(), @this.Item2.GetHashCodeStable(), @this.Item3.GetHashCodeStable(), @this.Item4.GetHashCodeStable());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHashCodeStable<T1, T2, T3, T4, T5>(this (T1, T2, T3, T4, T5) @this)
      => HashCodeStable.CombineHashCodes(@this.Item1.GetHashCodeStable(),
                                         @this.Item2.GetHashCodeStable(),
                                         @this.Item3.GetHashCodeStable(),
                                         @this.Item4.GetHashCodeStable(),
                                         @this.Item5.GetHashCodeStable());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHashCodeStable<T1, T2, T3, T4, T5, T6>(this (T1, T2, T3, T4, T5, T6) @this)
      => HashCodeStable.CombineHashCodes(@this.Item1.GetHashCodeStable(),
                                         @this.Item2.GetHashCodeStable(),
                                         @this.Item3.GetHashCodeStable(),
                                         @this.Item4.GetHashCodeStable(),
                                         @this.Item5.GetHashCodeStable(),
                                         @this.Item6.GetHashCodeStable());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHashCodeStable<T1, T2, T3, T4, T5, T6, T7>(this (T1, T2, T3, T4, T5, T6, T7) @this)
      => HashCodeStable.CombineHashCodes(@this.Item1.GetHashCodeStable(),
                                         @this.Item2.GetHashCodeStable(),
                                         @this.Item3.GetHashCodeStable(),
                                         @this.Item4.GetHashCodeStable(),
                                         @this.Item5.GetHashCodeStable(),
                                         @this.Item6.GetHashCodeStable(),
                                         @this.Item7.GetHashCodeStable());

    /// <summary>
    /// Reads TitleLocalizedAttribute declared on the type itself, since inherit is false, and asks
    /// it for the given culture. If the attribute is missing or gives null, the type's simple Name
    /// is used.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string GetTitleLocalized(this Type @this, CultureInfo culture = null)
      => @this.GetCustomAttribute<TitleLocalizedAttribute>(false)?.ValueGet(culture) ?? @this.Name;

    /// <summary>
    /// Same lookup for DescriptionLocalizedAttribute, falling back to an empty string instead of a
    /// name.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string GetDescriptionLocalized(this Type @this, CultureInfo culture = null)
      => @this.GetCustomAttribute<DescriptionLocalizedAttribute>(false)?.ValueGet(culture) ?? string.Empty;

    /// <summary>
    /// Wraps the span and the delimiter in a SpanSplitEnumerator, which decides how empty pieces
    /// and repeated delimiters are handled.
    /// </summary>
    public static SpanSplitEnumerator<T> Split<T>(this ReadOnlySpan<T> @this, T delimiter) where T : IEquatable<T> => new SpanSplitEnumerator<T>(@this, delimiter);
    /// <summary>
    /// The overload with several delimiters passes them all along, and SpanSplitEnumerator decides
    /// how they are matched.
    /// </summary>
    public static SpanSplitEnumerator<T> Split<T>(this ReadOnlySpan<T> @this, ReadOnlySpan<T> delimiters) where T : IEquatable<T> => new SpanSplitEnumerator<T>(@this, delimiters);

    /// <summary>
    /// Caches NameAttribute's Name per type, including null for types without the attribute, so
    /// reflection runs about once per type. Under contention GetOrAdd may call the factory more
    /// than once, but only one result is stored. A null type returns null without touching the
    /// cache.
    /// </summary>
    public static string GetNameAttributeValue(this Type @this)
      => @this.IsNotNull() ? _nameAttributeBalues.GetOrAdd(@this, type => type.GetCustomAttribute<NameAttribute>()?.Name) : null;

    /// <summary>
    /// x &amp; (x - 1) clears the lowest set bit, so the result is zero exactly when a single bit
    /// is set: 8 &amp; 7 is 0, while 12 &amp; 11 is 8. Zero is ruled out first.
    /// </summary>
    public static bool IsPowerOfTwo(this int @this) => @this != 0 && ((@this & (@this - 1)) == 0);
    public static bool IsPowerOfTwo(this uint @this) => @this != 0 && ((@this & (@this - 1)) == 0);
    /// <summary>
    /// Reinterprets the bits as ulong, so a negative value is judged by its two's-complement
    /// pattern. long.MinValue has only the top bit set and passes, while -8 does not.
    /// </summary>
    public static bool IsPowerOfTwo(this long @this) => unchecked((ulong) @this).IsPowerOfTwo();
    public static bool IsPowerOfTwo(this ulong @this) => @this != 0 && ((@this & (@this - 1)) == 0);
    
    /// <summary>
    /// Uses uppercase digits padded to twice the type's byte size: (byte)0x0A gives "0A", or "A"
    /// without padding. Negative signed values print their two's complement at the type's width, so
    /// (sbyte)-1 gives "FF" and (short)-1 gives "FFFF".
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToHexString(this sbyte @this, bool padWithZeroes = true)
      => @this.ToString(padWithZeroes ? "X2" : "X");

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToHexString(this byte @this, bool padWithZeroes = true)
      => @this.ToString(padWithZeroes ? "X2" : "X");

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToHexString(this ushort @this, bool padWithZeroes = true)
      => @this.ToString(padWithZeroes ? "X4" : "X");

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToHexString(this short @this, bool padWithZeroes = true)
      => @this.ToString(padWithZeroes ? "X4" : "X");

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToHexString(this uint @this, bool padWithZeroes = true)
      => @this.ToString(padWithZeroes ? "X8" : "X");

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToHexString(this int @this, bool padWithZeroes = true)
      => @this.ToString(padWithZeroes ? "X8" : "X");

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToHexString(this ulong @this, bool padWithZeroes = true)
      => @this.ToString(padWithZeroes ? "X16" : "X");

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToHexString(this long @this, bool padWithZeroes = true)
      => @this.ToString(padWithZeroes ? "X16" : "X");
    
    /// <summary>
    /// HasValue decides the result, so a present value that equals default is still returned
    /// instead of defaultValue.
    /// </summary>
    public static T GetValueOrDefault<T>(this OptionalValue<T> @this, T defaultValue = default) => @this.HasValue ? @this.Value : defaultValue;

    /// <summary>
    /// Allocates a new array of count bytes and fills it from the generator. A negative count
    /// throws when the array is allocated.
    /// </summary>
    public static byte[] NextBytes(this Random @this, int count)
    {
      var buffer = new byte[count];
      @this.NextBytes(buffer);
      return buffer;
    }

    /// <summary>
    /// Returns 16 random bytes, the width of a 128-bit integer, as an array rather than a number.
    /// </summary>
    public static byte[] NextInt128(this Random @this) => NextBytes(@this, 16);

    /// <summary>
    /// Reads two random bytes as an Int16 in the machine's byte order, so every short value can
    /// occur.
    /// </summary>
    public static short NextShort(this Random @this) => BitConverter.ToInt16(NextBytes(@this, 2), 0);

    /// <summary>
    /// A sample of exactly 0.5 counts as false.
    /// </summary>
    public static bool NextBool(this Random @this) => @this.NextDouble() > 0.5;

    /// <summary>
    /// The index comes from Randomizer.NextInt with the list's count, not from a Random instance.
    /// What happens with an empty list depends on what NextInt does with zero.
    /// </summary>
    public static T GetRandomElement<T>(this IList<T> me) => me[Randomizer.NextInt(me.Count)];

    /// <summary>
    /// Compares spans of equal length without stopping at the first difference. Each byte
    /// difference is OR-ed into an accumulator, so every byte is visited and only the final value
    /// decides. A difference of either sign leaves bits set. Spans of different length return false
    /// at once, so the time taken shows only the length. The attribute keeps the JIT from inlining
    /// the method or optimizing the loop into one with an early exit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)] // Critial for Xtensions.FixedTimeEquals
    public static bool FixedTimeEquals(this ReadOnlySpan<byte> @this, ReadOnlySpan<byte> other)
    {
      if (@this.Length != other.Length) return false;
      var length = @this.Length;
      int zero = 0;
      for (int i = 0; i < length; i++)
        zero |= @this[i] - other[i];

      return zero == 0;
    }

    /// <summary>
    /// Stops at the first non-zero byte. An empty span returns true.
    /// </summary>
    public static bool IsZeroMemory(this ReadOnlySpan<byte> @this)
    {
      for (var i = 0; i < @this.Length; i++)
        if (@this[i] != 0) return false;
      
      return true;
    }
    
    /// <summary>
    /// The compiler picks the overload by static type: byte arrays are hashed directly, strings as
    /// UTF-8 bytes, and anything else through the generic JSON overload.
    /// </summary>
    public static SHA256Hash GetSHA256Hash(this byte[] @this) => SHA256Hash.ComputeHash(@this);
    public static SHA256Hash GetSHA256Hash(this string @this) => SHA256Hash.ComputeHash(@this.ToUTF8ByteArray());
    /// <summary>
    /// Hashes the bytes from ToJsonByteArray, so two values get equal hashes only when they
    /// serialize to exactly the same JSON bytes, including property order and formatting.
    /// </summary>
    public static SHA256Hash GetSHA256Hash<T>(this T @this) => SHA256Hash.ComputeHash(@this.ToJsonByteArray());

    /// <summary>
    /// Clear writes zeros over the memory behind the span, so the caller's array or buffer is
    /// changed too.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Span<byte> ZeroMemory(this Span<byte> @this)
    {
      if (@this.IsEmpty) return @this;

      // The span is cleared in place. The same span is returned so calls can be chained. An
      // empty span returns at once.
      @this.Clear();

      return @this;
    }
    
    /// <summary>
    /// Walks back from the end while elements equal trimValue and returns a slice over the same
    /// memory. With the default trimValue, a byte span loses its trailing zeros: {1, 0, 2, 0, 0}
    /// becomes {1, 0, 2}, and an all-zero span becomes empty.
    /// </summary>
    public static Span<T> TrimRight<T>(this Span<T> @this, T trimValue = default) where T : IEquatable<T>
    {
      var end = @this.Length;
      while (end > 0 && @this[end - 1].Equals(trimValue))
      {
        end--;
      }
      return end > 0 ? @this.Slice(0, end) : Span<T>.Empty;
    }
    
    /// <summary>
    /// Read-only twin of the Span overload, with the same walk and the same empty result when every
    /// element matches.
    /// </summary>
    public static ReadOnlySpan<T> TrimRight<T>(this ReadOnlySpan<T> @this, T trimValue = default) where T : IEquatable<T>
    {
      var end = @this.Length;
      while (end > 0 && @this[end - 1].Equals(trimValue))
      {
        end--;
      }
      return end > 0 ? @this.Slice(0, end) : ReadOnlySpan<T>.Empty;
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNullOrEmpty(this string @this) => string.IsNullOrEmpty(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNotNullOrEmpty(this string @this) => @this.IsNullOrEmpty().IsFalse();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNullOrWhitespace(this string @this) => string.IsNullOrWhiteSpace(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNotNullOrWhitespace(this string @this) => @this.IsNullOrWhitespace().IsFalse();

    /// <summary>
    /// Only ASCII 0 to 9 count, unlike char.IsDigit, which also accepts other Unicode decimal
    /// digits.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsDigit(this char @this) => @this >= '0' && @this <= '9';

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsHex(this char @this) => Hex.IsHexCharacter(@this);

    /// <summary>
    /// The text is trimmed first, so " 42 " passes, but signs, separators and decimal points fail.
    /// Null, empty and whitespace-only strings return false.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNumeric(this string @this) => !@this.IsNullOrWhitespace() && @this.Trim().All(IsDigit);

    /// <summary>
    /// Same trimming and null handling as IsNumeric, with Hex.IsHexCharacter deciding each
    /// character.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsHex(this string @this) => !@this.IsNullOrWhitespace() && @this.Trim().All(IsHex);

    /// <summary>
    /// Convert.FromBase64String ignores whitespace inside the text and throws FormatException on
    /// invalid characters or a bad length.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] Base64ToByteArray(this string @this) => Convert.FromBase64String(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte[] HexToByteArray(this string @this) => Hex.HexStringToByteArray(@this);

    /// <summary>
    /// The char is cast to byte, so only its low 8 bits reach Hex.HexByteToByte.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte HexToByte(this char @this) => Hex.HexByteToByte((byte) @this);

    /// <summary>
    /// Cuts the text to maxLength characters and returns shorter strings as they are. A negative
    /// maxLength makes Substring throw.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string TrimLength(this string @this, int maxLength) => @this.Length > maxLength ? @this.Substring(0, maxLength) : @this;

    /// <summary>
    /// string.Format with no provider uses the current culture for numbers and dates in the
    /// arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string Format(this string @this, params object[] args) => string.Format(@this, args);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToSByte(this string @this, out sbyte result, NumberStyles style = NumberStyles.None)
    {
      // Parses through ulong with the invariant culture. With the default NumberStyles.None only
      // plain digits are accepted, so a leading minus sign or surrounding whitespace fails.
      if (TryToULong(@this, out var longVal, style).IsFalse())
      {
        result = 0;
        return false;
      }
      
      // A masked value of 128..255 wraps to a negative sbyte.
      result = unchecked((sbyte) (longVal & 0xFF));
      return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this string @this, NumberStyles style = NumberStyles.None) => unchecked((sbyte) ((@this.ToULong(style)) & 0xFF));

    /// <summary>
    /// Keeps only the low 8 bits of the parsed ulong, so "300" gives 44 instead of failing.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToByte(this string @this, out byte result, NumberStyles style = NumberStyles.None)
    {
      if (TryToULong(@this, out var longVal, style).IsFalse())
      {
        result = 0;
        return false;
      }
      
      result = (longVal & 0xFF).ToByte();
      return true;
    }

    /// <summary>
    /// Unlike TryToByte, this parses through ulong.Parse with the current culture, throws on bad
    /// text, and then masks to 8 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this string @this, NumberStyles style = NumberStyles.None) => ((@this.ToULong(style)) & 0xFF).ToByte();

    /// <summary>
    /// Masks to 16 bits and casts unchecked: "65535" gives -1 and "65536" gives 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToShort(this string @this, out short result, NumberStyles style = NumberStyles.None)
    {
      if (TryToULong(@this, out var longVal, style).IsFalse())
      {
        result = 0;
        return false;
      }
      
      result = unchecked((short) (longVal & 0xFFFF));
      return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this string @this, NumberStyles style = NumberStyles.None) => unchecked((short) ((@this.ToULong(style)) & 0xFFFF));

    /// <summary>
    /// The upper bits are masked away, so "70000" gives 70000 &amp; 0xFFFF, which is 4464.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToUShort(this string @this, out ushort result, NumberStyles style = NumberStyles.None)
    {
      if (TryToULong(@this, out var longVal, style).IsFalse())
      {
        result = 0;
        return false;
      }

      result = (longVal & 0xFFFF).ToUShort();
      return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this string @this, NumberStyles style = NumberStyles.None) => ((@this.ToULong(style)) & 0xFFFF).ToUShort();

    /// <summary>
    /// Masks to 32 bits and casts unchecked, so "4294967295" gives -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToInt(this string @this, out int result, NumberStyles style = NumberStyles.None)
    {
      if (TryToULong(@this, out var longVal, style).IsFalse())
      {
        result = 0;
        return false;
      }

      result = unchecked((int) (longVal & 0xFFFFFFFF));
      return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this string @this, NumberStyles style = NumberStyles.None) => unchecked((int) ((@this.ToULong(style)) & 0xFFFFFFFF));

    /// <summary>
    /// Values wider than 32 bits lose their upper half, so "4294967296" gives 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToUInt(this string @this, out uint result, NumberStyles style = NumberStyles.None)
    {
      if (TryToULong(@this, out var longVal, style).IsFalse())
      {
        result = 0;
        return false;
      }
      result = (longVal & 0xFFFFFFFF).ToUInt();
      return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this string @this, NumberStyles style = NumberStyles.None) => ((@this.ToULong(style)) & 0xFFFFFFFF).ToUInt();

    /// <summary>
    /// Parses as ulong and reinterprets the bits, so "18446744073709551615" gives -1, while "-1"
    /// fails under NumberStyles.None.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToLong(this string @this, out long result, NumberStyles style = NumberStyles.None)
    {
      if (TryToULong(@this, out var ulongVal, style).IsFalse())
      {
        result = 0;
        return false;
      }
      result = ulongVal.ToLong();
      return true;
    }

    /// <summary>
    /// Unlike TryToLong, this parses as long with the current culture, so text above long.MaxValue
    /// throws instead of wrapping.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this string @this, NumberStyles style = NumberStyles.None) => long.Parse(@this, style);

    /// <summary>
    /// The parser behind all the Try methods above, using the invariant culture and the given
    /// style. With NumberStyles.HexNumber the digits are read as hex, and a 0x prefix is not
    /// accepted.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToULong(this string @this, out ulong result, NumberStyles style = NumberStyles.None) => ulong.TryParse(@this, style, NumberFormatInfo.InvariantInfo, out result);

    /// <summary>
    /// Uses the current culture and throws FormatException or OverflowException on bad text. The
    /// masking ToX overloads above all build on this.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this string @this, NumberStyles style = NumberStyles.None) => ulong.Parse(@this, style);
    
    /// <summary>
    /// The default NumberStyles.None rejects a decimal point, so "1.5" fails unless the caller
    /// passes a style such as Number or AllowDecimalPoint.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToDecimal(this string @this, out decimal result, NumberStyles style = NumberStyles.None) => decimal.TryParse(@this, style, NumberFormatInfo.InvariantInfo, out result);
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static decimal ToDecimal(this string @this, NumberStyles style = NumberStyles.None) => decimal.Parse(@this, style);
    
    /// <summary>
    /// TryToFloat and TryToDouble also default to NumberStyles.None, so a decimal point, a sign or
    /// an exponent needs an explicit style such as Float.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToFloat(this string @this, out float result, NumberStyles style = NumberStyles.None) => float.TryParse(@this, style, NumberFormatInfo.InvariantInfo, out result);
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(this string @this, NumberStyles style = NumberStyles.None) => float.Parse(@this, style);
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToDouble(this string @this, out double result, NumberStyles style = NumberStyles.None) => double.TryParse(@this, style, NumberFormatInfo.InvariantInfo, out result);
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(this string @this, NumberStyles style = NumberStyles.None) => double.Parse(@this, style);

    /// <summary>
    /// Guid.TryParse accepts several layouts, for example with or without hyphens and with braces.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToGuid(this string @this, out Guid result) => Guid.TryParse(@this, out result);
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Guid ToGuid(this string @this) => Guid.Parse(@this);
    
    /// <summary>
    /// Removes every occurrence of the two prefixes, not just a leading one, and matches only
    /// lowercase 0x, so "0X1F" keeps its prefix.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string RemoveHexSpecifier(this string @this) => @this.Replace("0x", "").Replace("&H", "");

    /// <summary>
    /// Strips the prefixes, then parses with HexNumber through the masking string parser, so
    /// "0x1FF" gives 0xFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte HexToByte(this string @this) => RemoveHexSpecifier(@this).ToByte(NumberStyles.HexNumber);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short HexToShort(this string @this) => RemoveHexSpecifier(@this).ToShort(NumberStyles.HexNumber);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort HexToUShort(this string @this) => RemoveHexSpecifier(@this).ToUShort(NumberStyles.HexNumber);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int HexToInt(this string @this) => RemoveHexSpecifier(@this).ToInt(NumberStyles.HexNumber);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint HexToUInt(this string @this) => RemoveHexSpecifier(@this).ToUInt(NumberStyles.HexNumber);

    /// <summary>
    /// Parses with long.Parse and HexNumber, so sixteen digits with the top bit set give a negative
    /// value: FFFFFFFFFFFFFFFF is -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long HexToLong(this string @this) => RemoveHexSpecifier(@this).ToLong(NumberStyles.HexNumber);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong HexToULong(this string @this) => RemoveHexSpecifier(@this).ToULong(NumberStyles.HexNumber);

    /// <summary>
    /// Converts text only when T is a primitive type (through Convert.ChangeType with the given
    /// provider), an enum (case-sensitive Enum.Parse) or Guid. For any other T, including string
    /// and decimal, it returns default(T) without reading the text.
    /// </summary>
    public static T As<T>(this string @this, IFormatProvider formatProvider = null)
    {
      var tValue = default(T);
      var t = typeof(T);

      if (t.IsPrimitive) tValue = (T)Convert.ChangeType(@this, t, formatProvider);
      else if (t.IsEnum) tValue = (T)Enum.Parse(t, @this);
      else if (t == typeof(Guid)) tValue = (T)(object)Guid.Parse(@this);

      return tValue;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string TrimStartZeroes(this string @this) => @this.TrimStart('0');

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string TrimEndZeroes(this string @this) => @this.TrimEnd('0');

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string TrimZeroes(this string @this) => @this.Trim('0');

    /// <summary>
    /// Null, empty and whitespace-only text all count as missing.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string GetValueOrDefault(this string @this, string defaultValue) => @this.IsNullOrWhitespace() ? defaultValue : @this;

    /// <summary>
    /// Returns the Match only when it succeeds. A failed match and a null string both return null,
    /// so callers test for null rather than for Success.
    /// </summary>
    public static Match RegexMatch(this string @this, Regex regex)
    {
      if (@this.IsNotNull())
      {
        var match = regex.Match(@this);
        return match.Success ? match : null;
      }

      return null;
    }
    
    /// <summary>
    /// Returns the text from startIndex up to, but not including, the first occurrence of value at
    /// or after startIndex. Example: ("key=val", 0, "=") gives "key". When value is not found, the
    /// whole string comes back, including any part before startIndex. Null and whitespace-only
    /// input are returned unchanged.
    /// </summary>
    public static string SubstringUntil(this string @this, int startIndex, string value)
    {
      if (@this.IsNullOrWhitespace()) return @this;
      
      // IndexOf with a string argument compares using the current culture.
      var index = @this.IndexOf(value, startIndex);
      return index != -1 ? @this.Substring(startIndex, index - startIndex) : @this;
    }
    
    /// <summary>
    /// Takes everything before the first occurrence of value, or the whole string when value is
    /// absent.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string LeftUntil(this string @this, string value) => @this.SubstringUntil(0, value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string NullIfEmpty(this string @this) => @this.IsNullOrEmpty() ? null : @this;
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string EmptyIfNull(this string @this) => @this.IsNull() ? string.Empty : @this;

    /// <summary>
    /// Null and whitespace-only input pass through unchanged. Otherwise the first character is
    /// uppercased with the current culture and joined to the rest.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string FirstCharToUpperSafe(this string input) => input.IsNullOrWhitespace() ? input : input.First().ToString().ToUpper() + input.Substring(1);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string FirstCharToLowerSafe(this string input) => input.IsNullOrWhitespace() ? input : input.First().ToString().ToLower() + input.Substring(1);

    /// <summary>
    /// Wraps the single separator in an array so that the string overload of string.Split can be
    /// used.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string[] Split(this string @this, string separator, StringSplitOptions options = StringSplitOptions.None) => @this.Split(new[] { separator }, options);
    
    /// <summary>
    /// The items are boxed into an object array so that string.Join calls ToString on each one.
    /// Null items become empty text, so (1, null) joined with "," gives "1,".
    /// </summary>
    public static string JoinToString<T0, T1>(this (T0, T1) @this, string separator)
    {
      var (item0, item1) = @this;
      return string.Join(separator, new object[]
      {
        item0, item1
      });
    }
    
    public static string JoinToString<T0, T1, T2>(this (T0, T1, T2) @this, string separator)
    {
      var (item0, item1, item2) = @this;
      return string.Join(separator, new object[]
      {
        item0, item1, item2
      });
    }
    
    public static string JoinToString<T0, T1, T2, T3>(this (T0, T1, T2, T3) @this, string separator)
    {
      var (item0, item1, item2, item3) = @this;
      return string.Join(separator, new object[]
      {
        item0, item1, item2, item3
      });
    }

    public static string JoinToString<T0, T1, T2, T3, T4>(this (T0, T1, T2, T3, T4) @this, string separator)
    {
      var (item0, item1, item2, item3, item4) = @this;
      return string.Join(separator, new object[]
      {
        item0, item1, item2, item3, item4
      });
    }

    public static string JoinToString<T0, T1, T2, T3, T4, T5>(this (T0, T1, T2, T3, T4, T5) @this, string separator)
    {
      var (item0, item1, item2, item3, item4, item5) = @this;
      return string.Join(separator, new object[]
      {
        item0, item1, item2, item3, item4, item5
      });
    }
    
    public static string JoinToString<T0, T1, T2, T3, T4, T5, T6>(this (T0, T1, T2, T3, T4, T5, T6) @this, string separator)
    {
      var (item0, item1, item2, item3, item4, item5, item6) = @this;
      return string.Join(separator, new object[]
      {
        item0, item1, item2, item3, item4, item5, item6
      });
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnum<T>(this string @this) where T : Enum => Enum<T>.Parse(@this);

    public static bool TryToEnum<T>(this string @this, out T value) where T : Enum => Enum<T>.TryParse(@this, out value);
    
    /// <summary>
    /// Falls back to defaultValue whenever TryToEnum reports false.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnumOrDefault<T>(this string @this, T defaultValue = default) where T : Enum => @this.TryToEnum(out T value) ? value : defaultValue;

    /// <summary>
    /// Needs at least one character: First throws on an empty string. The first character is
    /// uppercased with the current culture.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string FirstCharToUpper(this string @this)
      => char.ToUpper(@this.First()).ToString() + @this.Substring(1);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string FirstCharToLower(this string @this)
      => char.ToLower(@this.First()).ToString() + @this.Substring(1);

    /// <summary>
    /// Lowercases capitals and inserts underscores at word boundaries, tracking what kind of
    /// character came last. A capital after a lowercase letter or digit always gets an underscore.
    /// A capital inside a run of capitals gets one only when the next character is neither a
    /// capital nor an underscore, which splits an acronym from the word after it. Examples:
    /// "HTTPServer" gives "http_server", "myValue" gives "my_value", and "Vector3D" gives
    /// "vector3_d".
    /// </summary>
    public static string ToSnakeCase(this string @this)
    {
      if (IsNullOrWhitespace(@this))
        return @this;

      var builder = new StringBuilder();
      var caseState = SeparatedCaseState.Start;

      for (var i = 0; i < @this.Length; i++)
      {
        if (char.IsUpper(@this[i]))
        {
          switch (caseState)
          {
            // Inside a run of capitals, hasNext keeps a capital at the end of the string attached,
            // so "ABC" gives "abc".
            case SeparatedCaseState.Upper:
              var hasNext = i + 1 < @this.Length;
              if (i > 0 && hasNext)
              {
                var nextChar = @this[i + 1];
                if (!char.IsUpper(nextChar) && nextChar != '_')
                {
                  builder.Append('_');
                }
              }
              break;

            // A capital after any non-capital, non-underscore character, digits included, starts a
            // new word.
            case SeparatedCaseState.Lower:
              builder.Append('_');
              break;

            default: break;
          }

          var c = char.ToLowerInvariant(@this[i]);
          builder.Append(c);
          caseState = SeparatedCaseState.Upper;
        }
        else if (@this[i] == '_')
        {
          // An underscore already in the text is copied and resets the state to Start, so the next
          // capital doesn't add a second one: "my_Value" gives "my_value".
          builder.Append('_');
          caseState = SeparatedCaseState.Start;
        }
        else
        {
          builder.Append(@this[i]);
          caseState = SeparatedCaseState.Lower;
        }
      }

      return builder.ToString();
    }

    /// <summary>
    /// Splits on underscores and drops the empty pieces left by doubled or edge underscores. The
    /// first character of each piece is uppercased with the invariant culture and the pieces are
    /// joined, with the rest of each piece keeping its case. Examples: "my_value" gives "MyValue",
    /// and "__a__b" gives "AB".
    /// </summary>
    public static string FromSnakeCase(this string @this)
      => @this.IsNotNullOrWhitespace()
       ? @this.Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries)
              .Select(s => char.ToUpperInvariant(s[0]) + s.Substring(1, s.Length - 1))
              .Aggregate(string.Empty, (s1, s2) => s1 + s2)
       : @this;

    /// <summary>
    /// With a count of 1 it returns the text after the first delimiter, and with a count of 2 the
    /// text after the second: ("a_b_c", 1) gives "b_c" and ("a_b_c", 2) gives "c". When a needed
    /// delimiter is missing, IndexOf returns -1 and the whole string comes back.
    /// </summary>
    public static string SkipWords(this string @this, int count, char delimiter = '_')
    {
      var start = @this.IndexOf(delimiter, 0);
      if (count > 1) start = @this.IndexOf(delimiter, start + 1);
      return @this.Substring(start + 1);
    }
    
    public static string ToSingleQuoted(this string @this) => "'" + @this + "'";
    public static string ToDoubleQuoted(this string @this) => "\"" + @this + "\"";
    
    /// <summary>
    /// Caches TitleAttribute's Title per type the same way GetNameAttributeValue does, storing null
    /// for types without the attribute.
    /// </summary>
    public static string GetTitleAttribute(this Type @this)
      => @this.IsNotNull() ? _typeTitles.GetOrAdd(@this, type => type.GetCustomAttribute<TitleAttribute>()?.Title) : null;

    /// <summary>
    /// Recognizes anonymous types by the marks the compiler leaves on them: a generic type whose
    /// name starts with &lt;&gt; or VB$, contains AnonymousType or AnonType, and carries
    /// CompilerGeneratedAttribute. Every condition must hold.
    /// </summary>
    public static bool IsAnonymousType(this Type @this)
      => @this.IsNotNull() && @this.GetTypeInfo().IsGenericType && (@this.GetTypeInfo().Attributes & TypeAttributes.AnsiClass) == 0
      && (@this.Name.StartsWith("<>", StringComparison.OrdinalIgnoreCase) || @this.Name.StartsWith("VB$", StringComparison.OrdinalIgnoreCase))
      && (@this.Name.Contains("AnonymousType") || @this.Name.Contains("AnonType"))
      && @this.GetTypeInfo().GetCustomAttributes(typeof(CompilerGeneratedAttribute)).Any();

    /// <summary>
    /// Checks the runtime type, so an anonymous object held in a variable of type object is still
    /// detected.
    /// </summary>
    public static bool IsAnonymousType<T>(this T @this) where T : class => @this.IsNotNull() && @this.GetType().IsAnonymousType();

    /// <summary>
    /// True only for constructed Nullable&lt;T&gt; types. Reference types return false.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNullableType(this Type @this) => Nullable.GetUnderlyingType(@this).IsNotNull();
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNullableTypeOf(this Type @this, Type underlyingType) => Nullable.GetUnderlyingType(@this) == underlyingType;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNullableTypeOf<TUnderlyingType>(this Type @this) => @this.IsNullableTypeOf(typeof(TUnderlyingType));
    
    /// <summary>
    /// Lazily yields each public property whose type is a constructed generic type, either built
    /// from genericTypeDefinition or built from a generic type whose interfaces include one
    /// constructed from it. Reflection runs as the caller enumerates.
    /// </summary>
    public static IEnumerable<PropertyInfo> GetGenericProperties(this Type @this, Type genericTypeDefinition)
    {
      foreach (var propertyInfo in @this.GetProperties())
      {
        var pt = propertyInfo.PropertyType;

        if (pt.IsGenericType)
        {
          var propertyTypeDefinition = pt.GetGenericTypeDefinition();
          if (propertyTypeDefinition == genericTypeDefinition) yield return propertyInfo;
          
          // The interfaces are read from the open definition, so a List<int> property matches
          // IEnumerable<> through the interfaces of List<>.
          var genericInterfaces = propertyTypeDefinition.GetInterfaces();
          if (genericInterfaces.Any(i => IsClosedByType(i, genericTypeDefinition)))
          {
            yield return propertyInfo;
          }
        }
      }
    }
    
    /// <summary>
    /// Matches when the type itself is IEnumerable&lt;closingType&gt; or implements it, so string
    /// counts as an enumerable of char. The element type must match exactly, so List&lt;string&gt;
    /// is not an enumerable of object.
    /// </summary>
    public static bool IsEnumerableOf(this Type @this, Type closingType)
    {
      if (@this.IsGenericType && @this.GetGenericTypeDefinition() == typeof(IEnumerable<>)) return @this.GetGenericArguments()[0] == closingType;
      
      return @this.GetInterfaces()
        .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>))
        .Any(t => t.GetGenericArguments()[0] == closingType);
    }

    /// <summary>
    /// True when the type is generic and its generic definition is exactly closingType, for example
    /// IEnumerable&lt;int&gt; checked against IEnumerable&lt;&gt;.
    /// </summary>
    public static bool IsClosedByType(this Type @this, Type closingType) => @this.IsGenericType && @this.GetGenericTypeDefinition() == closingType;

    /// <summary>
    /// Follows a dotted path one property at a time, looking up each public property on the type
    /// reached by the previous step, and returns the last type. Example: "Address.City" returns the
    /// type of City on the type of the Address property. A missing step throws
    /// NullReferenceException naming the type and the property.
    /// </summary>
    public static Type GetPropertyType(this Type @this, string pathToPropertyName)
    {
      var result = @this;

      foreach (var propertyName in pathToPropertyName.Split('.'))
      {
        var propType = result.GetProperty(propertyName)?.PropertyType;
        if (propType == null)
        {
          throw new NullReferenceException($"Type {result.Name} doesn't have {propertyName} property");
        }

        result = propType;
      }

      return result;
    }

    /// <summary>
    /// A null type returns false instead of throwing.
    /// </summary>
    public static bool IsTypeOfGeneric(this Type @this, Type genericType) => @this.IsNotNull() && @this.IsGenericType && @this.GetGenericTypeDefinition() == genericType;

    /// <summary>
    /// Looks only at implemented interfaces, so an interface type is not matched against itself.
    /// Returns null when nothing matches.
    /// </summary>
    public static Type GetGenericInterface(this Type @this, Type genericInterface) => @this.GetInterfaces().FirstOrDefault(x => x.IsTypeOfGeneric(genericInterface));

    /// <summary>
    /// Uses the non-generic IEnumerable, so string and every array type count as enumerable.
    /// </summary>
    public static bool IsEnumerable(this Type @this) => typeof(global::System.Collections.IEnumerable).IsAssignableFrom(@this);

    /// <summary>
    /// Collects nested types from the type and then from each base class. A name already seen on a
    /// more derived type hides any base-class type with the same simple name, so the most derived
    /// declaration wins. The loop ends when BaseType is null, which happens after object and right
    /// away for an interface.
    /// </summary>
    public static List<Type> GetNestedTypesProper(this Type @this, BindingFlags bindingFlags)
    {
      var types = new List<Type>();
      var names = new HashSet<string>();
      do
      {
        foreach (var nestedType in @this.GetNestedTypes(bindingFlags))
          if (names.Add(nestedType.Name)) types.Add(nestedType);

        @this = @this.BaseType;
      } while (@this.IsNotNull());

      return types;
    }

    /// <summary>
    /// true gives 1 and false gives 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this bool @this) => Convert.ToByte(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this bool @this) => Convert.ToSByte(@this);


    /// <summary>
    /// Any non-zero byte is true.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool ToBool(this byte @this) => @this > 0;

    /// <summary>
    /// Convert.ToSByte checks the range, so bytes above 127 throw OverflowException.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this byte @this) => Convert.ToSByte(@this);


    /// <summary>
    /// Masks to the low 8 bits, and then Convert.ToSByte checks the range. A low byte up to 0x7F
    /// converts (0x1205 gives 5), and a higher one throws OverflowException.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this short @this) => Convert.ToSByte(@this & 0xFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this ushort @this) => Convert.ToSByte(@this & 0xFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this int @this) => Convert.ToSByte(@this & 0xFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this uint @this) => Convert.ToSByte(@this & 0xFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this long @this) => Convert.ToSByte(@this & 0xFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this ulong @this) => Convert.ToSByte(@this & 0xFF);

    /// <summary>
    /// The floating and decimal overloads round to the nearest integer, ties to even, and throw
    /// when the result is out of range instead of masking it.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this float @this) => Convert.ToSByte(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this double @this) => Convert.ToSByte(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte ToSByte(this decimal @this) => Convert.ToSByte(@this);


    /// <summary>
    /// Convert checks the range, so negative values throw OverflowException.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this sbyte @this) => Convert.ToByte(@this);
    /// <summary>
    /// Keeps the low 8 bits: 0x1234 gives 0x34, and -1 gives 0xFF, because the mask works on the
    /// two's-complement bits. The integer ToByte overloads below behave the same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this short @this) => Convert.ToByte(@this & 0xFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this ushort @this) => Convert.ToByte(@this & 0xFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this int @this) => Convert.ToByte(@this & 0xFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this uint @this) => Convert.ToByte(@this & 0xFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this long @this) => Convert.ToByte(@this & 0xFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this ulong @this) => Convert.ToByte(@this & 0xFF);

    /// <summary>
    /// Rounds ties to even before the range check, so 2.5 gives 2 and 3.5 gives 4. Values outside 0
    /// to 255 throw.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this float @this) => Convert.ToByte(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this double @this) => Convert.ToByte(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToByte(this decimal @this) => Convert.ToByte(@this);


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this sbyte @this) => Convert.ToInt16(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this byte @this) => Convert.ToInt16(@this);
    
    /// <summary>
    /// Convert.ToInt16 checks the range, so values above 32767 throw OverflowException.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this ushort @this) => Convert.ToInt16(@this);

    /// <summary>
    /// Masks to 16 bits, and Convert.ToInt16 then checks the result. 0x12345 gives 0x2345, while a
    /// masked value above 0x7FFF throws OverflowException.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this int @this) => Convert.ToInt16(@this & 0xFFFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this uint @this) => Convert.ToInt16(@this & 0xFFFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this long @this) => Convert.ToInt16(@this & 0xFFFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this ulong @this) => Convert.ToInt16(@this & 0xFFFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this float @this) => Convert.ToInt16(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this double @this) => Convert.ToInt16(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(this decimal @this) => Convert.ToInt16(@this);


    /// <summary>
    /// Convert checks the range, so negative values throw OverflowException. The same holds for the
    /// short overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this sbyte @this) => Convert.ToUInt16(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this byte @this) => Convert.ToUInt16(@this);
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this short @this) => Convert.ToUInt16(@this);

    /// <summary>
    /// Masks to 16 bits, which always fits: 0x12345678 gives 0x5678, and -1 gives 0xFFFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this int @this) => Convert.ToUInt16(@this & 0xFFFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this uint @this) => Convert.ToUInt16(@this & 0xFFFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this long @this) => Convert.ToUInt16(@this & 0xFFFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this ulong @this) => Convert.ToUInt16(@this & 0xFFFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this float @this) => Convert.ToUInt16(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this double @this) => Convert.ToUInt16(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToUShort(this decimal @this) => Convert.ToUInt16(@this);


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this sbyte @this) => Convert.ToInt32(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this byte @this) => Convert.ToInt32(@this);
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this short @this) => Convert.ToInt32(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this ushort @this) => Convert.ToInt32(@this);

    /// <summary>
    /// Reinterprets the bits unchecked, so 0xFFFFFFFF gives -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this uint @this) => unchecked((int) @this);

    /// <summary>
    /// Masks to 32 bits, and Convert.ToInt32 then checks the result, so a masked value above
    /// 0x7FFFFFFF throws OverflowException.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this long @this) => Convert.ToInt32(@this & 0xFFFFFFFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this ulong @this) => Convert.ToInt32(@this & 0xFFFFFFFF);

    /// <summary>
    /// Rounds ties to even and throws when the result is outside the int range.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this float @this) => Convert.ToInt32(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this double @this) => Convert.ToInt32(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(this decimal @this) => Convert.ToInt32(@this);


    /// <summary>
    /// Convert checks the range, so negative sbyte and short values throw OverflowException.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this sbyte @this) => Convert.ToUInt32(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this byte @this) => Convert.ToUInt32(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this short @this) => Convert.ToUInt32(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this ushort @this) => Convert.ToUInt32(@this);

    /// <summary>
    /// Reinterprets the bits unchecked, so -1 gives 0xFFFFFFFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this int @this) => unchecked((uint) @this);

    /// <summary>
    /// Masks to 32 bits, which always fits in uint, so -1 gives 0xFFFFFFFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this long @this) => Convert.ToUInt32(@this & 0xFFFFFFFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this ulong @this) => Convert.ToUInt32(@this & 0xFFFFFFFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this float @this) => Convert.ToUInt32(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this double @this) => Convert.ToUInt32(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint ToUInt(this decimal @this) => Convert.ToUInt32(@this);


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this sbyte @this) => Convert.ToInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this byte @this) => Convert.ToInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this short @this) => Convert.ToInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this ushort @this) => Convert.ToInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this int @this) => Convert.ToInt64(@this);

    /// <summary>
    /// Implicit widening: every uint fits in long, so the value is unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this uint @this) => @this;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this long @this) => @this;

    /// <summary>
    /// Reinterprets the bits, so values above long.MaxValue become negative.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this ulong @this) => unchecked((long) @this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this float @this) => Convert.ToInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this double @this) => Convert.ToInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(this decimal @this) => Convert.ToInt64(@this);


    /// <summary>
    /// The unchecked cast sign-extends, so -1 gives 0xFFFFFFFFFFFFFFFF. The short, int and long
    /// overloads below use Convert and throw on negative values instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this sbyte @this) => unchecked((ulong) @this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this byte @this) => Convert.ToUInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this short @this) => Convert.ToUInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this ushort @this) => Convert.ToUInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this int @this) => Convert.ToUInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this uint @this) => Convert.ToUInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this long @this) => Convert.ToUInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this float @this) => Convert.ToUInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this double @this) => Convert.ToUInt64(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ulong ToULong(this decimal @this) => Convert.ToUInt64(@this);


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(this sbyte @this) => Convert.ToSingle(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(this byte @this) => Convert.ToSingle(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(this short @this) => Convert.ToSingle(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(this ushort @this) => Convert.ToSingle(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(this int @this) => Convert.ToSingle(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(this uint @this) => Convert.ToSingle(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(this long @this) => Convert.ToSingle(@this & 0xFFFFFFFF);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(this ulong @this) => unchecked((float) (@this & 0xFFFFFFFF));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(this sbyte @this) => Convert.ToDouble(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(this byte @this) => Convert.ToDouble(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(this short @this) => Convert.ToDouble(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(this ushort @this) => Convert.ToDouble(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(this int @this) => Convert.ToDouble(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(this uint @this) => Convert.ToDouble(@this);

    /// <summary>
    /// Longs beyond 2^53 in magnitude may not be exact as a double and are rounded to the nearest
    /// representable value.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(this long @this) => Convert.ToDouble(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(this ulong @this) => Convert.ToDouble(@this);


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static decimal ToDecimal(this sbyte @this) => Convert.ToDecimal(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static decimal ToDecimal(this byte @this) => Convert.ToDecimal(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static decimal ToDecimal(this short @this) => Convert.ToDecimal(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static decimal ToDecimal(this ushort @this) => Convert.ToDecimal(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static decimal ToDecimal(this int @this) => Convert.ToDecimal(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static decimal ToDecimal(this uint @this) => Convert.ToDecimal(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static decimal ToDecimal(this long @this) => Convert.ToDecimal(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static decimal ToDecimal(this ulong @this) => Convert.ToDecimal(@this);

    /// <summary>
    /// The numeric-to-enum overloads hand the raw value to Enum&lt;T&gt;, so whether undefined
    /// values are accepted is decided there.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnum<T>(this byte @this) where T : Enum => Enum<T>.FromValue(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToEnum<T>(this byte @this, out T value) where T : Enum => Enum<T>.TryFromValue(@this, out value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnumOrDefault<T>(this byte @this, T defaultValue = default) where T : Enum => @this.TryToEnum(out T value) ? value : defaultValue;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnum<T>(this sbyte @this) where T : Enum => Enum<T>.FromValue(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToEnum<T>(this sbyte @this, out T value) where T : Enum => Enum<T>.TryFromValue(@this, out value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnumOrDefault<T>(this sbyte @this, T defaultValue = default) where T : Enum => @this.TryToEnum(out T value) ? value : defaultValue;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnum<T>(this short @this) where T : Enum => Enum<T>.FromValue(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToEnum<T>(this short @this, out T value) where T : Enum => Enum<T>.TryFromValue(@this, out value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnumOrDefault<T>(this short @this, T defaultValue = default) where T : Enum => @this.TryToEnum(out T value) ? value : defaultValue;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnum<T>(this ushort @this) where T : Enum => Enum<T>.FromValue(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToEnum<T>(this ushort @this, out T value) where T : Enum => Enum<T>.TryFromValue(@this, out value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnumOrDefault<T>(this ushort @this, T defaultValue = default) where T : Enum => @this.TryToEnum(out T value) ? value : defaultValue;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnum<T>(this int @this) where T : Enum => Enum<T>.FromValue(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToEnum<T>(this int @this, out T value) where T : Enum => Enum<T>.TryFromValue(@this, out value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnumOrDefault<T>(this int @this, T defaultValue = default) where T : Enum => @this.TryToEnum(out T value) ? value : defaultValue;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnum<T>(this uint @this) where T : Enum => Enum<T>.FromValue(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToEnum<T>(this uint @this, out T value) where T : Enum => Enum<T>.TryFromValue(@this, out value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnumOrDefault<T>(this uint @this, T defaultValue = default) where T : Enum => @this.TryToEnum(out T value) ? value : defaultValue;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnum<T>(this long @this) where T : Enum => Enum<T>.FromValue(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToEnum<T>(this long @this, out T value) where T : Enum => Enum<T>.TryFromValue(@this, out value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnumOrDefault<T>(this long @this, T defaultValue = default) where T : Enum => @this.TryToEnum(out T value) ? value : defaultValue;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnum<T>(this ulong @this) where T : Enum => Enum<T>.FromValue(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToEnum<T>(this ulong @this, out T value) where T : Enum => Enum<T>.TryFromValue(@this, out value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ToEnumOrDefault<T>(this ulong @this, T defaultValue = default) where T : Enum => @this.TryToEnum(out T value) ? value : defaultValue;

    /// <summary>
    /// Treats 0.0 and 1.0 with Build and Revision unset as empty. A Version built from two parts
    /// has -1 for both, so new Version(1, 0) is empty but "1.0.0" is not.
    /// </summary>
    public static bool IsEmpty(this Version @this) => (@this.Major == 0 || @this.Major == 1) && @this.Minor == 0 && @this.Build == -1 && @this.Revision == -1;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsTrue(this bool @this) => @this;
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsFalse(this bool @this) => !@this;
    
    /// <summary>
    /// A null value is not true.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsTrue(this bool? @this) => @this == true;
    
    /// <summary>
    /// A null value is not false either, so IsTrue and IsFalse both return false for null.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsFalse(this bool? @this) => @this == false;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Not(this bool @this) => !@this;

    /// <summary>
    /// A null value counts as not true, so Not returns true for null.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Not(this bool? @this) => (@this == true).Not();
    
    /// <summary>
    /// ReferenceEquals works on the boxed T, so a non-nullable struct is never null, while an empty
    /// Nullable&lt;T&gt; boxes to null and counts as null. Any overloaded == operator is bypassed.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNull<T>(this T @this) => ReferenceEquals(@this, null);
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNotNull<T>(this T @this) => @this.IsNull().IsFalse();

    /// <summary>
    /// Runs the action and catches every exception, passing it to the optional handler. With no
    /// handler the exception is discarded and the caller sees nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void Safe<T>(this T @this, Action<T> action, Action<Exception> exceptionHandler = null)
    {
      try
      {
        action(@this);
      }
      catch (Exception ex)
      {
        exceptionHandler?.Invoke(ex);
      }
    }

    /// <summary>
    /// After an exception the handler runs and default(TResult) is returned, so a caller can't tell
    /// a failure from a real default result.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TResult Safe<T, TResult>(this T @this, Func<T, TResult> action, Action<Exception> exceptionHandler = null)
    {
      try
      {
        return action(@this);
      }
      catch (Exception ex)
      {
        exceptionHandler?.Invoke(ex);
      }

      return default(TResult);
    }

    /// <summary>
    /// Enumerable.Contains uses the collection's own Contains when it has one, and default equality
    /// otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool In<T>(this T @this, params T[] values) => @this.In(values.AsEnumerable());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool In<T>(this T @this, IEnumerable<T> values) => values.Contains(@this);

    /// <summary>
    /// Checks only the keys, using the dictionary's own comparer.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool In<T, TValue>(this T @this, IDictionary<T, TValue> dictionary) => dictionary.ContainsKey(@this);

    /// <summary>
    /// ILookup.Contains checks for a key, so a key whose group is empty still counts.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool In<T, TValue>(this T @this, ILookup<T, TValue> lookup) => lookup.Contains(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool In<T>(this T @this, ISet<T> lookup) => lookup.Contains(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotIn<T>(this T @this, params T[] values) => @this.NotIn(values.AsEnumerable());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotIn<T>(this T @this, IEnumerable<T> values) => values.Contains(@this).IsFalse();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotIn<T, TValue>(this T @this, IDictionary<T, TValue> dictionary) => dictionary.ContainsKey(@this).IsFalse();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotIn<T, TValue>(this T @this, ILookup<T, TValue> lookup) => lookup.Contains(@this).IsFalse();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotIn<T>(this T @this, ISet<T> lookup) => lookup.Contains(@this).IsFalse();

    /// <summary>
    /// Runs the action for its side effects and returns the same value so calls can be chained. A
    /// null action is skipped. For a struct the action receives a copy, so its changes are not in
    /// the returned value.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T Apply<T>(this T @this, Action<T> action)
    {
      action?.Invoke(@this);
      return @this;
    }

    /// <summary>
    /// A null condition delegate counts as false, and the delegate is evaluated once, before the
    /// action.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ApplyIf<T>(this T @this, Func<bool> condition, Action<T> action) => @this.ApplyIf(condition?.Invoke() ?? false, action);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ApplyIf<T>(this T @this, bool condition, Action<T> action)
    {
      if (condition) @this.Apply(action);
      return @this;
    }

    /// <summary>
    /// A null condition counts as false.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ApplyIf<T>(this T @this, bool? condition, Action<T> action) => @this.ApplyIf(condition.IsTrue(), action);

    /// <summary>
    /// A failed cast and a null input both return null.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T As<T>(this object @this) where T : class => @this as T;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Is<T>(this object @this) => @this is T;

    /// <summary>
    /// Converts by adding the span to DateTime.MinValue and reading back the time of day.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static LocalTime ToNodaLocalTime(this TimeSpan @this)
    {
      // Check rejects spans longer than 23:59:59.999, with a message that includes the value.
      @this.Check(value => value <= new TimeSpan(0, 23, 59, 59, 999), value => $"{value} cannot be converted");
      // A negative span passes Check but puts the result before DateTime.MinValue, and Add throws.
      return LocalDateTime.FromDateTime(DateTime.MinValue.Add(@this)).TimeOfDay;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TimeSpan SecondsToTimeSpan(this int @this) => TimeSpan.FromSeconds(@this);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TimeSpan MillisecondsToTimeSpan(this int @this) => TimeSpan.FromMilliseconds(@this);

    /// <summary>
    /// One decisecond is 100 ms, so 5 gives 500 ms.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TimeSpan DecisecondsToTimeSpan(this int @this) => TimeSpan.FromMilliseconds(@this * 100);

    /// <summary>
    /// Rounds the total milliseconds to tenths of a second, with halves away from zero: 150 ms
    /// gives 2, 149 ms gives 1, and -150 ms gives -2. TimeSpan.MaxValue maps to int.MaxValue. Other
    /// results beyond the int range throw in Convert.ToInt32.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToDeciseconds(this TimeSpan @this)
    {
      if (@this == TimeSpan.Zero) return 0;
      if (@this == TimeSpan.MaxValue) return int.MaxValue;

      return Math.Round(@this.TotalMilliseconds / 100, MidpointRounding.AwayFromZero).ToInt();
    }

    /// <summary>
    /// Same rounding, capped at 255 by Math.Min, so 30 s (300 deciseconds) gives 255. A negative
    /// span rounds to a negative number, which Convert.ToByte rejects by throwing.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static byte ToDecisecondsByte(this TimeSpan @this)
    {
      if (@this == TimeSpan.Zero) return 0;
      if (@this == TimeSpan.MaxValue) return 0xFF;

      return Math.Min(Math.Round(@this.TotalMilliseconds / 100, MidpointRounding.AwayFromZero), 0xFF).ToByte();
    }

    /// <summary>
    /// Same rounding, capped at 65535. Negative spans throw in Convert.ToUInt16.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ushort ToDecisecondsUShort(this TimeSpan @this)
    {
      if (@this == TimeSpan.Zero) return 0;
      if (@this == TimeSpan.MaxValue) return 0xFFFF;

      return Math.Min(Math.Round(@this.TotalMilliseconds / 100, MidpointRounding.AwayFromZero), 0xFFFF).ToUShort();
    }

    /// <summary>
    /// TimeSpan.TryParse uses the current culture, and "00:00:05" gives five seconds.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryToTimeSpan(this string @this, out TimeSpan result) => TimeSpan.TryParse(@this, out result);

    /// <summary>
    /// Applies the same parsing as TryToTimeSpan, but throws FormatException naming the text when
    /// parsing fails.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TimeSpan ToTimeSpan(this string @this)
    {
      if (TryToTimeSpan(@this, out var result)) return result;
      
      throw new FormatException($"{@this} is not a valid {typeof(TimeSpan)}");
    }

    /// <summary>
    /// Storage behind SetExtendedData and GetExtendedData. Its weak keys don't keep an owner alive,
    /// and keys are matched by reference identity, not by Equals.
    /// </summary>
    private static readonly ConditionalWeakTable<object, IDictionary<string, object>> _extendedData = new ConditionalWeakTable<object, IDictionary<string, object>>();
    /// <summary>
    /// Cache for GetNameAttributeValue. It holds strong references to its Type keys for the life of
    /// the process and stores null for types without the attribute.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, string> _nameAttributeBalues = new ConcurrentDictionary<Type, string>();
    /// <summary>
    /// Cache for GetTitleAttribute, with the same lifetime and the same null entries as the name
    /// cache.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, string> _typeTitles = new ConcurrentDictionary<Type, string>();

    /// <summary>
    /// The shape of the EndianBitConverter read methods, which lets To serve every multi-byte type.
    /// </summary>
    private delegate T ConverterDelegate<T>(ReadOnlySpan<byte> source, Endianness? endianness);

    /// <summary>
    /// States for ToSnakeCase, recording what kind of character was emitted last so the method can
    /// decide whether a capital starts a new word.
    /// </summary>
    private enum SeparatedCaseState
    {
      Start = 0,
      Lower = 1,
      Upper = 2,
    }
  }
}
