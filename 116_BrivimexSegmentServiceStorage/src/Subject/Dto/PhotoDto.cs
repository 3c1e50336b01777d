/*
 * Carries a photo's id and raw bytes as JSON.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Subject.Dto
{
    public class PhotoDto
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Newtonsoft writes byte arrays as base64 strings.
        /// </summary>
        [JsonProperty(PropertyName = "body")]
        public byte[] Body { get; set; }
    }
}
