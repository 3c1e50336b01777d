using dralaria.driver.suprema.module.api.client;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.status
{
    /// <summary>
    /// <c>GET /api/v2/status/doors</c> row. Suprema's int64 fields (<c>door_id</c>,
    /// <c>device_id</c>) are sent as JSON strings, so each declares a lenient
    /// <c>long</c> converter to parse them numerically.
    /// </summary>
    public class DoorStatusV2Row
    {
        /// <summary>
        /// The converter turns a JSON string like "12" into 12L, so both string and number forms
        /// parse.
        /// </summary>
        [JsonPropertyName("door_id")]
        [JsonConverter(typeof(JsonStringLongConverter))]
        public long Door_id { get; set; }

        [JsonPropertyName("device_id")]
        [JsonConverter(typeof(JsonStringLongConverter))]
        public long Device_id { get; set; }

        /// <summary>
        /// Read as a plain int; a quoted status value would fail deserialization.
        /// </summary>
        [JsonPropertyName("status")]
        public int Status { get; set; }
    }

    /// <summary>
    /// <c>GET /api/v2/status/device</c> row.
    /// </summary>
    public class DeviceStatusV2Row
    {
        /// <summary>
        /// Accepts a string or a numeric ID, the same as in the door status row.
        /// </summary>
        [JsonPropertyName("device_id")]
        [JsonConverter(typeof(JsonStringLongConverter))]
        public long Device_id { get; set; }

        [JsonPropertyName("devName")]
        public string DevName { get; set; }

        /// <summary>
        /// Plain int status; this field has no lenient converter.
        /// </summary>
        [JsonPropertyName("status")]
        public int Status { get; set; }
    }
}
