/*
 * Turns a text dump of serial-port traffic into an ordered list of write and read records.
 * ParseStream scans for header lines naming "Written data" or "Read data" on a COM port. After
 * each header, parseDirection gathers the indented hex lines that follow into one DataRow. Lines
 * before or between blocks that match neither pattern are skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SharpUtils.Misc
{
    public class EltimaParser : SnifferParser
    {
        /// <summary>
        /// A header is at least three digits, colons or square brackets, then the direction text,
        /// then the port in parentheses, ending in a space.
        /// </summary>
        static Regex _directionRegex = new Regex(@"^[\[0-9:\]]{3,} (?<dir>(Written data|Read data)) \(COM\d{1,3}\) $");
        /// <summary>
        /// Captures one to sixteen "xx " lowercase byte pairs, followed by at least two more
        /// characters on the line.
        /// </summary>
        static Regex _dataRegex = new Regex(@"^\s+(?<hex>([0-9a-f]{2} ){1,16}).{2,}$");

        /// <summary>
        /// Consumes consecutive data lines starting at index and leaves index on the first line
        /// that does not match. Returns null when no line matched, so an empty block yields no row.
        /// </summary>
        private static DataRow parseDirection(DataRow.Directions direction, string[] lines, ref int index)
        {
            var bytes = new List<byte>();
            while (lines.Length > index)
            {
                var m = _dataRegex.Match(lines[index]);
                if (!m.Success)
                {
                    break;
                }
                // For example, a hex group "01 a2 " is trimmed and split into "01" and "a2",
                // giving bytes 0x01 and 0xA2.
                bytes.AddRange(m.Groups["hex"].Value.Trim(' ').Split(' ').Select(b => byte.Parse(b, System.Globalization.NumberStyles.HexNumber)));
                ++index;
            }
            if (bytes.Count <= 0)
            {
                return null;
            }
            return new DataRow(direction, bytes);
        }

        public override List<DataRow> ParseStream(string hexDumpFilePath)
        {
            var lines = System.IO.File.ReadAllLines(hexDumpFilePath);

            var output = new List<DataRow>();

            int index = 0;
            while (lines.Length > index)
            {
                // Index advances before the match, so a line that is not a header is simply passed
                // over.
                var m = _directionRegex.Match(lines[index++]);
                if (m.Success)
                {
                    var result = parseDirection(m.Groups["dir"].Value == "Written data" ? DataRow.Directions.Write : DataRow.Directions.Read, lines, ref index);

                    // A header with no data lines under it ends parsing, and any later blocks in
                    // the file are ignored.
                    if (result == null)
                    {
                        return output;
                    }
                    output.Add(result);
                }
            }
            return output;
        }
    }
}
