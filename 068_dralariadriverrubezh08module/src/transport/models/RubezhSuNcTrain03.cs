/*
 * Holds one NCTRAIN03 device's settings as eight identical three-byte groups after the base part.
 * The protected constructor hands each group's offset to the nested Parse. GetRaw calls each
 * group's Write in the same order, so Train1 through Train8 occupy consecutive slots. TryParse
 * checks the length before the constructor indexes into the array.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The NCTRAIN03 device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1).
/// </summary>
public record RubezhSuNcTrain03 : RubezhSu
{
    /// <summary>
    /// Each group starts as an empty instance, so a record built without setting it still writes
    /// three zero bytes for that group.
    /// </summary>
    public RubezhSuNcTrain03Struct Train1 { get; init; } = new();
    public RubezhSuNcTrain03Struct Train2 { get; init; } = new();
    public RubezhSuNcTrain03Struct Train3 { get; init; } = new();
    public RubezhSuNcTrain03Struct Train4 { get; init; } = new();
    public RubezhSuNcTrain03Struct Train5 { get; init; } = new();
    public RubezhSuNcTrain03Struct Train6 { get; init; } = new();
    public RubezhSuNcTrain03Struct Train7 { get; init; } = new();
    public RubezhSuNcTrain03Struct Train8 { get; init; } = new();

    public RubezhSuNcTrain03() { }

    protected RubezhSuNcTrain03(byte[] data) : base(data)
    {
        // Offsets step by three: group n starts at 6 + 3 × (n − 1), so Train8 reads indexes 27 to
        // 29.
        Train1 = RubezhSuNcTrain03Struct.Parse(data, 6);
        Train2 = RubezhSuNcTrain03Struct.Parse(data, 9);
        Train3 = RubezhSuNcTrain03Struct.Parse(data, 12);
        Train4 = RubezhSuNcTrain03Struct.Parse(data, 15);
        Train5 = RubezhSuNcTrain03Struct.Parse(data, 18);
        Train6 = RubezhSuNcTrain03Struct.Parse(data, 21);
        Train7 = RubezhSuNcTrain03Struct.Parse(data, 24);
        Train8 = RubezhSuNcTrain03Struct.Parse(data, 27);
    }

    public static bool TryParse(byte[] data, out RubezhSuNcTrain03 dto)
    {
        // Train8 ends at index 29, hence the 30-byte minimum.
        dto = data.Length < 30 ? null! : new RubezhSuNcTrain03(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        Train1.Write(raw);
        Train2.Write(raw);
        Train3.Write(raw);
        Train4.Write(raw);
        Train5.Write(raw);
        Train6.Write(raw);
        Train7.Write(raw);
        Train8.Write(raw);
        return raw;
    }

    public record RubezhSuNcTrain03Struct
    {
        public byte Time { get; init; }
        public bool ShortControl { get; init; }
        public bool BreakControl { get; init; }

        internal static RubezhSuNcTrain03Struct Parse(byte[] data, int offset) => new()
        {
            Time = data[offset + 0],
            ShortControl = data[offset + 1] != 0,
            BreakControl = data[offset + 2] != 0,
        };

        /// <summary>
        /// Appends Time, then the two flags as 1 or 0, in the order Parse reads them; any nonzero
        /// flag byte read by Parse comes back as 1.
        /// </summary>
        internal void Write(List<byte> raw)
        {
            raw.Add(Time);
            raw.Add((byte)(ShortControl ? 1 : 0));
            raw.Add((byte)(BreakControl ? 1 : 0));
        }
    }
}
