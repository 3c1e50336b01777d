/*
 * Base of SSDP requests and responses. All header data lives in one case-insensitive dictionary,
 * and the named properties are typed views over its entries. Subclasses parse received bytes into
 * this dictionary and turn it back into wire text through ToMessageString, which ToByteArray
 * encodes as UTF-8. Because the properties read the dictionary on each access, headers set
 * directly by name and headers set through a property always agree.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Net.Http;

namespace Brivimex.SSDP
{
    public abstract class SsdpMessage
    {
        [JsonProperty(PropertyName = "protocol_version")]
        public Version ProtocolVersion { get; set; } = new Version(1, 1);

        [JsonProperty(PropertyName = "headers")]
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        [JsonProperty(PropertyName = "content")]
        public string Content { get; set; }

        public byte[] ToByteArray() => ToMessageString().ToUTF8ByteArray();

        [JsonIgnore]
        public string HOST
        {
            // The string header properties return null when the header is absent; setting null
            // keeps the entry with a null value instead of removing it, unlike DATE, CACHE_CONTROL
            // and MX.
            get => Headers.GetValueOrDefault(SsdpHeaders.HOST);
            set => Headers[SsdpHeaders.HOST] = value;
        }

        [JsonIgnore]
        public string LOCATION
        {
            get => Headers.GetValueOrDefault(SsdpHeaders.LOCATION);
            set => Headers[SsdpHeaders.LOCATION] = value;
        }

        [JsonIgnore]
        public DateTime? DATE
        {
            // Null when the header is absent or is not a date DateTime can parse.
            get => DateTime.TryParse(Headers.GetValueOrDefault(SsdpHeaders.DATE), out var result) ? result : (DateTime?)null;
            set
            {
                // Local times are converted to UTC first because the "r" (RFC 1123) format labels
                // every value GMT without converting it; Utc and Unspecified values are written as
                // they are, and null removes the header.
                if (value is not null)
                    Headers[SsdpHeaders.DATE] = (value.Value.Kind == DateTimeKind.Local ? value.Value.ToUniversalTime() : value.Value).ToString("r");
                else
                    Headers.Remove(SsdpHeaders.DATE);
            }
        }

        [JsonIgnore]
        public TimeSpan? CACHE_CONTROL
        {
            get
            {
                var value = Headers.GetValueOrDefault(SsdpHeaders.CACHE_CONTROL);
                // A missing or blank header gives null; a non-blank value goes through
                // CacheControlHeaderValue.Parse, which throws on text it can't parse, and a header
                // without max-age yields a null MaxAge.
                return value.IsNotNullOrWhitespace() ? CacheControlHeaderValue.Parse(value).MaxAge : null;
            }
            set
            {
                if (value.HasValue)
                    Headers[SsdpHeaders.CACHE_CONTROL] = new CacheControlHeaderValue { MaxAge = value }.ToString();
                else
                    Headers.Remove(SsdpHeaders.CACHE_CONTROL);
            }
        }

        [JsonIgnore]
        public string MAN
        {
            get => Headers.GetValueOrDefault(SsdpHeaders.MAN);
            set => Headers[SsdpHeaders.MAN] = value;
        }

        [JsonIgnore]
        public TimeSpan? MX
        {
            get
            {
                var value = Headers.GetValueOrDefault(SsdpHeaders.MX);
                // The header holds whole seconds, so "3" reads back as 3 seconds; a blank or
                // missing header gives null.
                return value.IsNotNullOrWhitespace() ? TimeSpan.FromSeconds(value.ToInt()) : (TimeSpan?)null;
            }
            set
            {
                if (value is not null)
                    Headers[SsdpHeaders.MX] = value.Value.TotalSeconds.ToString();
                else
                    Headers.Remove(SsdpHeaders.MX);
            }
        }

        [JsonIgnore]
        public string ST
        {
            get => Headers.GetValueOrDefault(SsdpHeaders.ST);
            set => Headers[SsdpHeaders.ST] = value;
        }

        [JsonIgnore]
        public string NT
        {
            get => Headers.GetValueOrDefault(SsdpHeaders.NT);
            set => Headers[SsdpHeaders.NT] = value;
        }

        [JsonIgnore]
        public string NTS
        {
            get => Headers.GetValueOrDefault(SsdpHeaders.NTS);
            set => Headers[SsdpHeaders.NTS] = value;
        }

        [JsonIgnore]
        public string USN
        {
            get => Headers.GetValueOrDefault(SsdpHeaders.USN);
            set => Headers[SsdpHeaders.USN] = value;
        }

        [JsonIgnore]
        public string SERVER
        {
            get => Headers.GetValueOrDefault(SsdpHeaders.SERVER);
            set => Headers[SsdpHeaders.SERVER] = value;
        }

        [JsonIgnore]
        public string EXT
        {
            get => Headers.GetValueOrDefault(SsdpHeaders.EXT);
            set => Headers[SsdpHeaders.EXT] = value;
        }

        /// <summary>
        /// Each subclass builds a short summary for logs and the full CRLF-delimited wire text.
        /// </summary>
        public abstract string ToDebugString();
        public abstract string ToMessageString();
    }
}
