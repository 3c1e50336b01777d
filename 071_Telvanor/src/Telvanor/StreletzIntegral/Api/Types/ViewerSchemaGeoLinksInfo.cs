/*
 * Ties a schema id to its list of links, each pairing schema X/Y coordinates with a latitude and
 * longitude.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public class ViewerSchemaGeoLinksInfo
    {
        [JsonPropertyName("schemaId")]
        public required int SchemaId { get; set; }

        [JsonPropertyName("schemaGeoLinks")]
        public required List<SchemaGeoLinkInfo> SchemaGeoLinks { get; set; }
    }
}
