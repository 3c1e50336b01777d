namespace System
{
    /// <summary>
    /// The lookup table of CRC-8/MAXIM (polynomial x^8 + x^5 + x^4 + 1, bits taken low first).
    /// </summary>
    public static class Crc8Maxim
    {
        public static readonly byte[] CrcTable = Build();

        private static byte[] Build()
        {
            var table = new byte[256];
            for (var i = 0; i < table.Length; i++)
            {
                var crc = (byte)i;
                for (var bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (byte)((crc >> 1) ^ 0x8C) : (byte)(crc >> 1);
                table[i] = crc;
            }

            return table;
        }
    }
}
