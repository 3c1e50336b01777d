/*
 * Pairs a point in schema coordinates with a latitude and longitude, serialised under camel-case
 * JSON names. The properties are virtual, so subclasses may override them.
 */
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public class SchemaGeoLinkInfo
    {
        [JsonPropertyName("schemaX")]
        public virtual double SchemaX { get; set; }

        [JsonPropertyName("schemaY")]
        public virtual double SchemaY { get; set; }

        [JsonPropertyName("latitude")]
        public virtual double Latitude { get; set; }

        [JsonPropertyName("longitude")]
        public virtual double Longitude { get; set; }
    }
}
