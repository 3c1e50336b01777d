/*
 * Short form of an operator group, with Id and title only, used by the list response.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Dto
{
    public class OperatorGroupDigestDto
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
