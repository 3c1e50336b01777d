/*
 * This result shape holds two counts, serialized as departments_count and subjects_count; both
 * stay zero when not set.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Department.Dto
{
    public class DepartmentDeleteAnalyzeDto
    {
        [JsonProperty("departments_count")]
        public int DepartmentsCount { get; set; }

        [JsonProperty("subjects_count")]
        public int SubjectsCount { get; set; }
    }
}
