/*
 * Gives a summary form of an operator with id, active flag and subject digest. No property is
 * required, so a missing id or subject stays null and a missing flag stays false.
 */
using Newtonsoft.Json;
using Brivimex.Subject;

namespace Brivimex.Segment.Service.Storage.Operator.Dto
{
    public class OperatorDigestDto
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "is_active")]
        public bool IsActive { get; set; }
		
		[JsonProperty(PropertyName = "subject")]
        public SubjectDigestDto Subject { get; set; }
    }
}
