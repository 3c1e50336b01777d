/*
 * Parses and writes SSDP responses, such as the replies to M-SEARCH. TryParse fills the status
 * line, then the headers, then treats the rest of the buffer as Content. ToMessageString writes
 * the same parts back in that order. The StatusCode setter supplies a default description when
 * none has been set.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Brivimex.SSDP
{
    public class SsdpResponseMessage : SsdpMessage
    {
        private HttpStatusCode _statusCode;

        [JsonProperty(PropertyName = "status_code")]
        public HttpStatusCode StatusCode
        {
            get => _statusCode;
            // The description is filled from GetDescription only when the code actually changes
            // and no description is set yet, so it never replaces text received on the wire;
            // setting the default code 0 changes nothing.
            set
            {
                if (value != _statusCode)
                {
                    _statusCode = value;
                    if (StatusDescription.IsNullOrWhitespace())
                        StatusDescription = System.Net.Xtensions.GetDescription(_statusCode);
                }
            }
        }

        [JsonProperty(PropertyName = "status_description")]
        public string StatusDescription { get; set; }
        public static bool TryParse(byte[] buffer, out SsdpResponseMessage response)
        {
            response = new SsdpResponseMessage();
            using var stream = new MemoryStream(buffer);
            using var reader = new StreamReader(stream);
            var line = reader.ReadLine();
            if (line.IsNotNullOrWhitespace())
            {
                // "HTTP/1.1 200 OK" gives version "1.1", code 200 and description "OK"; the
                // whitespace after the code is required, so "HTTP/1.1 200" alone doesn't match,
                // and Version.Parse("") then throws, so the result is false.
                const string pattern = @"^HTTP\/(?<version>.+)\s+(?<statusCode>\d+)\s+((?<statusDescription>.+))?$";
                var groups = new Regex(pattern).Match(line).Groups;
                try
                {
                    response.ProtocolVersion = Version.Parse(groups["version"].Value);
                    // The description is set before the code so that, when the wire gives none,
                    // the StatusCode setter can still fill it; in the other order the empty wire
                    // text would overwrite the filled description.
                    response.StatusDescription = groups["statusDescription"]?.Value;
                    response.StatusCode = (HttpStatusCode)groups["statusCode"].Value.ToInt();
                }
                catch (Exception)
                {
                    return false;
                }
            }
            // Reads only up to the first blank line; a repeated header name keeps the last value,
            // and only the first colon splits name from value.
            while ((line = reader.ReadLine()).IsNotNullOrWhitespace())
            {
                var index = line.IndexOf(":", StringComparison.CurrentCultureIgnoreCase);
                if (index is -1)
                    continue;
                // A repeated header name keeps the last value.
                response.Headers[line.Substring(0, index)] = line.Substring(index + 1).Trim();
            }
            // Everything after the blank line becomes Content, or an empty string when nothing
            // follows.
            response.Content = reader.ReadToEnd();
            return true;
        }

        /// <summary>
        /// The enum name, e.g. "OK" for 200.
        /// </summary>
        public override string ToDebugString() => $"{StatusCode}";

        public override string ToMessageString()
        {
            // The ":D" format writes the numeric code, e.g. "HTTP/1.1 200 OK".
            var builder = new StringBuilder(512).Append($"HTTP/{ProtocolVersion} {StatusCode:D} {StatusDescription}\r\n");
            foreach (var header in Headers)
                builder.Append(header.Key + ": " + header.Value + "\r\n");
            // ApplyIf is given whether Content has non-whitespace text and a step that appends
            // Content followed by CRLF after the header block.
            return builder.Append("\r\n")
                .ApplyIf(Content.IsNotNullOrWhitespace(), x => x.Append(Content).Append("\r\n"))
                .ToString();
        }
    }
}
