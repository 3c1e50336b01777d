/*
 * Wraps a sequence of records into one serialized block: a leading flag byte, then each record's
 * bytes in order. The block's size and command are taken from the first record only.
 */
using dralaria.driver.perco.module.interfaces;

using System.Diagnostics;

namespace dralaria.driver.perco.module.api.model.v2.access_data;

[DebuggerDisplay("IsFirst = {IsFirst} IsLast = {IsLast}")]
internal class PercoContainer : IPercoData<IEnumerable<byte>> {
    private IEnumerable<IPercoData<IEnumerable<byte>>> _percoDatas;
    public ushort RealSize { get; private set; }
    public ushort Command { get; private set; }
    internal bool IsFirst { get; set; }
    internal bool IsLast { get; set; }

    internal PercoContainer(IEnumerable<IPercoData<IEnumerable<byte>>> percoDatas, int lenght, bool isFirst, bool isLast) {
        IsFirst = isFirst;
        IsLast = isLast;
        var fd = percoDatas.FirstOrDefault();
        if (fd != null) {
            // The size is one flag byte plus the first record's size times the count passed in.
            // For example, three 16-byte records give 1 + 48 = 49. With no records, size and
            // command stay at zero.
            RealSize = (ushort)(1 + fd.RealSize * lenght);
            Command = fd.Command;
        }
        _percoDatas = percoDatas;
    }

    public IEnumerable<byte> Serialize() {
        // Bit 0 marks the first block and bit 1 the last, so a single block that is both gets 3.
        byte container = (byte)((IsFirst ? 1 : 0) | (IsLast ? 2 : 0));
        return new byte[] { container }.Concat(_percoDatas.SelectMany(x => x.Serialize()));
    }
}
