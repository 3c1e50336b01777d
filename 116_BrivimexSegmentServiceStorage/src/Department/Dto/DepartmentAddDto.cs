/*
 * This is the request body for creating a department; Newtonsoft.Json maps each property to the
 * snake_case key given in its JsonProperty attribute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.Department.Dto
{
    public class DepartmentAddDto
    {
        /// <summary>
        /// Required.Always makes deserialization throw when title is missing or null.
        /// </summary>
        [JsonProperty("title", Required = Required.Always)]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("parent_department")]
        public DepartmentDigestDto ParentDepartment { get; set; }

        [JsonProperty("data")]
        public DepartmentExtraDataDto Data { get; set; }

        [JsonProperty("worktime_schedule")]
        public WorktimeScheduleDigestDto WorktimeSchedule { get; set; }

        /// <summary>
        /// This starts as an empty list, so a body that omits the key yields an empty list instead
        /// of null.
        /// </summary>
        [JsonProperty("department_access_groups")]
        public List<OrderedAccessGroupDto> DepartmentAccessGroups { get; set; } = new List<OrderedAccessGroupDto>();
    }
}
