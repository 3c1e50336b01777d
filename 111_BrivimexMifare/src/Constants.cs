/*
 * Shared card layout sizes and fixed key values; the derived constants are computed at compile
 * time from the ones above them.
 */
namespace Brivimex.Mifare;
public class Constants
{
    public const string WELL_KNOWN_READ_KEY = "A0A1A2A3A4A5A6A7A0A1A2A3A4A5A6A7";
    public const int SECTOR_COUNT = 16;
    public const int FOREIGN_SECTOR_START = 5;
    public const int FOREIGN_SECTOR_END = 15;
    /// <summary>
    /// The range is inclusive, so 15 - 5 + 1 = 11 sectors.
    /// </summary>
    public const int FOREIGN_SECTOR_COUNT = FOREIGN_SECTOR_END - FOREIGN_SECTOR_START + 1;

    public const int MifareBlockSize = 16;
    public const int MifareBlocksInSectorCount = 3;
    /// <summary>
    /// Three 16-byte blocks give 48 bytes per sector.
    /// </summary>
    public const int MifareSectorSize = MifareBlocksInSectorCount * MifareBlockSize;
    public const int AESKeySize = 16;
}
