/*
 * A day time-zone record with command 0x0901, plus an empty collector class. An always-on day
 * serializes to the bytes 0, 0, 23, 59 followed by twelve zeros, while any other day serializes to
 * nothing. Days compare by Position.
 */
using dralaria.driver.perco.module.interfaces;

using System.Diagnostics;

namespace dralaria.driver.perco.module.api.model.v2.access_data.time_zone;

[DebuggerDisplay("Position = {Position}; Count intervals = {Intervals.Count};")]
internal class TZDay : IPercoData<IEnumerable<byte>>, IComparable<TZDay> {
    internal const ushort CMND = 0x0901;
    internal const byte ALWAYS = 0x01;
    private readonly bool _always;
    /// <summary>
    /// 8 * 2 = 16, the length of the always-on form.
    /// </summary>
    public ushort RealSize => 8 * 2;
    public ushort Command => CMND;
    internal byte Position { get; private set; }

    internal TZDay(byte pos, bool isAlways = false) { _always = isAlways; Position = pos; }

    public IEnumerable<byte> Serialize() {
        List<byte> watcher;
        if (_always) {
            watcher = new List<byte>() { 0, 0, 23, 59 }; // Всегда
            watcher.AddRange(getEmpty(12));
            return watcher;
        }
        // Days that are not always-on yield zero bytes.
        return watcher = new List<byte>();
    }

    private IEnumerable<byte> getEmpty(int count) {
        for (int i = 0; i < count; i++) {
            yield return 0x00;
        }
    }
    /// <summary>
    /// Subtracting two byte positions cannot overflow an int, so this gives ascending order by
    /// Position.
    /// </summary>
    public int CompareTo(TZDay other) => Position - other.Position;
}

internal class PercoTZCollector : IPercoCollector {
}
