/*
 * This holds extra department data; its only field is the contact subject digest.
 */
using Newtonsoft.Json;
using Brivimex.Subject;

namespace Brivimex.Segment.Service.Storage.Department.Dto
{
    public class DepartmentExtraDataDto
    {
        [JsonProperty("contact_subject")]
        public SubjectDigestDto ContactSubject { get; set; }
    }
}
