/*
 * Parses and writes SSDP requests such as M-SEARCH and NOTIFY. TryParse reads the request line,
 * then header lines up to the first blank line, into a new instance. ToMessageString rebuilds the
 * request line and headers from the same properties, so a parsed request can be written back out.
 * Any text after the headers is not read and is never written.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

namespace Brivimex.SSDP
{
    public class SsdpRequestMessage : SsdpMessage
    {
        [JsonProperty(PropertyName = "method")]
        public HttpMethod Method { get; set; }

        [JsonProperty(PropertyName = "resource")]
        public string Resource { get; set; }

        /// <summary>
        /// A new request is always assigned, even when the result is false, so callers must check
        /// the return value before using it.
        /// </summary>
        public static bool TryParse(byte[] buffer, out SsdpRequestMessage request)
        {
            request = new SsdpRequestMessage();
            using var stream = new MemoryStream(buffer);
            using var reader = new StreamReader(stream, Encoding.UTF8);
            var line = reader.ReadLine();
            // An empty or whitespace first line skips the request-line step, so Method stays null
            // and parsing still succeeds on the headers alone.
            if (line.IsNotNullOrWhitespace())
            {
                // "M-SEARCH * HTTP/1.1" gives method "M-SEARCH", resource "*" and version "1.1";
                // when a line doesn't match, every group is empty, so new HttpMethod("") throws
                // and the catch returns false.
                const string pattern = @"^(?<method>.+)\s+(?<resource>.+)\s+HTTP\/(?<version>.+)$";
                var groups = new Regex(pattern).Match(line).Groups;
                try
                {
                    request.Method = new HttpMethod(groups["method"].Value);
                    request.Resource = groups["resource"].Value;
                    request.ProtocolVersion = Version.Parse(groups["version"].Value);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            // Stops at the first blank line or at the end of the buffer, so only the header block
            // is read.
            while ((line = reader.ReadLine()).IsNotNullOrWhitespace())
            {
                // Only the first colon splits the line, so a HOST value keeps its ":port"; the
                // value is trimmed but the name is not, and lines without a colon are skipped.
                var index = line.IndexOf(":", StringComparison.CurrentCultureIgnoreCase);
                if (index is -1)
                    continue;
                // A repeated header name, case-insensitively, keeps the last value seen.
                request.Headers[line.Substring(0, index)] = line.Substring(index + 1).Trim();
            }
            return true;
        }

        public override string ToMessageString()
        {
            // Writes the request line, then one line per header in dictionary order, then the
            // empty line that ends the header block; Content is not written.
            var builder = new StringBuilder(512).Append($"{Method} {Resource} HTTP/{ProtocolVersion}\r\n");
            foreach (var header in Headers)
                builder.Append(header.Key + ": " + header.Value + "\r\n");
            return builder.Append("\r\n").ToString();
        }

        public override string ToDebugString()
        {
            string result;
            // NOTIFY shows its notification headers; M-SEARCH and every other method show only the
            // search target.
            if (Method == SsdpConstants.MethodMSearch)
                result = $"{Method} {ST}";
            else if (Method == SsdpConstants.MethodNotify)
                result = $"{Method} {NT} {NTS} {USN} {SERVER}";
            else
                result = $"{Method} {ST}";
            return result;
        }
    }
}
