/*
 * Json.NET models for the device clock settings: a timezone description, and a date-time block
 * with an NTP flag, an optional server, a timestamp and a timezone string.
 */
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh.api
{
    public class RubezhTimezone
    {
        [JsonProperty("name", Required = Required.Default)]
        public string Name { get; set; }

        /// <summary>
        /// Only offset is mandatory; name and offset_string may be absent and then stay null.
        /// </summary>
        [JsonProperty("offset", Required = Required.Always)]
        public int Offset { get; set; }

        [JsonProperty("offset_string", Required = Required.Default)]
        public string OffsetString { get; set; }
    }

    public class RubezhDateTime
    {
        [JsonProperty("ntp", Required = Required.Always)]
        public bool Ntp { get; set; }

        /// <summary>
        /// A null server is omitted on write.
        /// </summary>
        [JsonProperty("ntp_server", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string NtpServer { get; set; }

        [JsonProperty("timestamp", Required = Required.Always)]
        public long Timestamp { get; set; }

        [JsonProperty("timezone", Required = Required.Always)]
        public string Timezone { get; set; }
    }
}
