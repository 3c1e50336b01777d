/*
 * Helpers for reading and writing packed binary fields. ToIntX turns up to eight bytes into an
 * integer, DateToBinDate packs a date into two bytes with the low byte first, ShiftBytes moves the
 * bits of a byte range right, and Split cuts a string into fixed-size pieces. The methods keep no
 * shared state.
 */
namespace dralaria.driver.perco.module.api.model.v2;

internal static class BitExt
{
    internal static T ToIntX<T>(this IEnumerable<byte> data,
        int offset = 0, int length = 4, bool needReverse=false)
        where T : IConvertible
    {
        if (length < 0 || length > 8) throw new ArgumentException("Lenght");
                
        ulong result = 0;
        int bitPos = 0;
        var blist = needReverse
            ? data.Skip(offset).Take(length).Reverse()
            : data.Skip(offset).Take(length);
        foreach (byte x in blist)
        {
            // Each byte k lands at bits 8k, so the first byte is least significant: bytes 0x34,
            // 0x12 give 0x1234. With needReverse the last taken byte becomes least significant.
            result |= (ulong)x << 8*bitPos++;
        }

        // Convert.ChangeType throws OverflowException if the value does not fit T.
        return (T)Convert.ChangeType(result, typeof(T));
    }
    internal static IEnumerable<string> Split(this string str, int chunkSize)
    {
        List<string> result = new();
        int i;
        for (i = 0; i < str.Length; i += chunkSize)
        {
            if (i + chunkSize > str.Length)
            {
                result.Add(str.Substring(i, str.Length - i));
            }
            else
            {
                result.Add(str.Substring(i, chunkSize));
            }
        }

        return result;
    }
    internal static IEnumerable<byte> DateToBinDate(this DateTime dt, bool isGuestTime = false)
    {
        ushort value;
        if (isGuestTime)
        {
            // Month is in bits 0-3, day in 4-8, hour in 9-13 and the quarter-hour in 14-15.
            value = (ushort)dt.Month;
            value |= (ushort)(dt.Day << 4);
            value |= (ushort)(dt.Hour << 9);
            value |= (ushort)((dt.Minute / 15) << 14);
            return new[]
            {
                (byte)(value & 0xFF),
                (byte)((value >> 8) & 0xFF),
            };
        }
        
        // Year minus 2000 is in bits 0-6, month in 7-10 and day in 11-15. For example, 2024-03-15
        // gives 24 | 384 | 30720 = 0x7998, so the bytes are 0x98, 0x79.
        value = (byte)((dt.Year-2000) & 0x7F);
        value |= (ushort)(dt.Month << 7);
        value |= (ushort)(dt.Day << 11);

        return new[]
        {
            (byte)(value & 0xFF),
            (byte)((value >> 8) & 0xFF),
        };
    }
    internal static void ShiftBytes(this List<byte> ar, int startPos, int lastPos, byte shiftLenght)
    {
        if (ar.Count < lastPos || shiftLenght > 7) throw new Exception();
            
        for (int i = lastPos; i >= startPos; i--)
        {
            // The low bits that fall off each byte go into the top of the byte before it, so the
            // byte before startPos is also written.
            int shifted = ar[i] >> shiftLenght;
            int carried = ((ar[i] & ((1 << shiftLenght) - 1)) << (8 - shiftLenght));

            ar[i] = (byte)shifted;
            ar[i-1] = (byte)((ar[i-1] & (0xFF >> shiftLenght)) | carried);
        }
    }
}
