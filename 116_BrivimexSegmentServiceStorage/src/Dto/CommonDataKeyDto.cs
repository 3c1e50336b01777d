/*
 * Identifies a common data entry by owner and key; Newtonsoft.Json rejects JSON where either is
 * missing or null.
 */
using Json = Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Dto
{
    public class CommonDataKeyDto
    {
        [Json.JsonProperty("owner", Required = Json.Required.Always)]
        public string? Owner { get; set; }

        [Json.JsonProperty("key", Required = Json.Required.Always)]
        public string? Key { get; set; }
    }
}
