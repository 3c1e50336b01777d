/*
 * Fixes the result shape shared by the sniffer parsers. Each DataRow holds a direction (Write or
 * Read) and its bytes, and each subclass turns a dump file into an ordered list of these rows.
 */
using System.Collections.Generic;
using System.Linq;

namespace SharpUtils.Misc
{
    public abstract class SnifferParser
    {
        public sealed class DataRow
        {
            public enum Directions
            { Write, Read };
            public readonly Directions Direction;
            public readonly IReadOnlyList<byte> Data;
            public DataRow(Directions dir, IEnumerable<byte> data)
            {
                this.Direction = dir;
                // ToList builds a new list, so later changes to the passed sequence do not show in
                // Data.
                this.Data = data.ToList();
            }
        }
        public abstract List<DataRow> ParseStream(string hexDumpFilePath);
    }
}
