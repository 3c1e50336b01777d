/*
 * A week time-zone record with command 0x0A01 that maps slot indices to day positions. Serialize
 * writes exactly 15 bytes, matching RealSize.
 */
using dralaria.driver.perco.module.interfaces;

using System.Diagnostics;

namespace dralaria.driver.perco.module.api.model.v2.access_data.time_zone;

[DebuggerDisplay("Position = {Position};")]
internal class TZWeek : IPercoData<IEnumerable<byte>>, IComparable<TZWeek> {
    internal const ushort CMND = 0x0A01;
    private readonly IDictionary<byte, byte> _dayPosition;
    public ushort RealSize => 15;
    public ushort Command => CMND;
    internal byte Position { get; set; }

    /// <summary>
    /// A null map becomes an empty one, so that week serializes to 15 zeros.
    /// </summary>
    internal TZWeek(byte pos, IDictionary<byte, byte> dayPosition) { Position = pos; _dayPosition = dayPosition ?? new Dictionary<byte, byte>(); }

    public IEnumerable<byte> Serialize() {
        List<byte> res = new();
        byte v;
        // Slot i gets its mapped day position, or zero if it has none, and keys of 15 or more are
        // never read. For example, {0:1, 6:2} gives 1 at index 0, 2 at index 6 and zeros
        // elsewhere.
        for (byte i = 0; i < 15; i++) {
            if (_dayPosition.TryGetValue(i, out v))
                res.Add(v);
            else
                res.Add(0x00);
        }

        return res;
    }
    public int CompareTo(TZWeek other) => Position - other.Position;
}
