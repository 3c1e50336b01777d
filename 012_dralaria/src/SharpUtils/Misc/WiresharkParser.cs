/*
 * Parses a hex dump where write lines start with an eight-digit uppercase hex offset and read
 * lines carry the same layout indented by four spaces. Each line holds two halves of up to eight
 * lowercase bytes, padded with three spaces per missing byte. ParseStream repeatedly asks
 * parseDirection for a write block and, failing that, a read block. Consecutive lines of one kind
 * become one DataRow.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SharpUtils.Misc
{
    public class WiresharkParser : SnifferParser
    {
        /// <summary>
        /// Left and right halves are separated by an extra space, and the line ends with one to
        /// nineteen characters after two spaces.
        /// </summary>
        static Regex _commandRegex = new Regex(@"^[0-9A-F]{8}  (?<hex_left>(([0-9a-f]{2} )|(   )){1,8}) (?<hex_right>(([0-9a-f]{2} )|(   )){1,8})  .{1,19}$");
        static Regex _answerRegex = new Regex(@"^    [0-9A-F]{8}  (?<hex_left>(([0-9a-f]{2} )|(   )){1,8}) (?<hex_right>(([0-9a-f]{2} )|(   )){1,8})  .{1,19}$");

        /// <summary>
        /// Picks the pattern for the requested direction and consumes matching lines until one
        /// fails, leaving index there. Returns null if the very first line does not match.
        /// </summary>
        private static DataRow parseDirection(DataRow.Directions direction, string[] lines, ref int index)
        {
            var directionRegex = direction == DataRow.Directions.Write ? _commandRegex : _answerRegex;
            var bytes = new List<byte>();
            while (lines.Length > index)
            {
                var m = directionRegex.Match(lines[index]);
                if (!m.Success)
                {
                    break;
                }
                bytes.AddRange(m.Groups["hex_left"].Value.Trim(' ').Split(' ').Select(b => byte.Parse(b, System.Globalization.NumberStyles.HexNumber)));
                // On a short final line the right half is all padding, so trimming leaves an empty
                // string. RemoveEmptyEntries then makes it contribute no bytes.
                bytes.AddRange(m.Groups["hex_right"].Value.Trim(' ').Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(b => byte.Parse(b, System.Globalization.NumberStyles.HexNumber)));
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
                // The write pattern is tried first; if it matched nothing, the same line is tried
                // as a read.
                var result = parseDirection(DataRow.Directions.Write, lines, ref index);

                if(result == null)
                {
                    result = parseDirection(DataRow.Directions.Read, lines, ref index);
                }
                // Unlike the Eltima parser, a line that fits neither pattern is not skipped. It
                // stops parsing and returns the rows gathered so far.
                if(result == null)
                {
                    return output;
                }
                output.Add(result);
            }
            return output;
        }
    }
}
