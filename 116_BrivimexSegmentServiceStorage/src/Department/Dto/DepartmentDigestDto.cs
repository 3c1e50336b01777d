/*
 * This is a compact department reference: id must be present and non-null when deserializing,
 * while title and parent_department_id may be absent and then stay null.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Department.Dto
{
    public class DepartmentDigestDto
    {
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("parent_department_id")]
        public string ParentDepartmentId { get; set; }
    }
}
