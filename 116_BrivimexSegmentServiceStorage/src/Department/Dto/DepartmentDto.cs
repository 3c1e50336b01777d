/*
 * This is the full department representation, used as the payload of the added, modified and
 * deleted events. The parent appears only as a DepartmentDigestDto. Unlike DepartmentAddDto, no
 * property is required and the access group list has no initializer, so absent keys leave null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.Department.Dto
{
    public class DepartmentDto
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("parent_department")]
        public DepartmentDigestDto ParentDepartment { get; set; }

        [JsonProperty("data")]
        public DepartmentExtraDataDto Data { get; set; }

        [JsonProperty("department_access_groups")]
        public List<OrderedAccessGroupDto> DepartmentAccessGroups { get; set; }

        [JsonProperty("worktime_schedule")]
        public WorktimeScheduleDigestDto WorktimeSchedule { get; set; }
    }
}
