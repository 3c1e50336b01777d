/*
 * These are the request shapes for changing a department. The base type carries a required id plus
 * each editable field wrapped in OptionalValue, instead of the plain properties that
 * DepartmentAddDto uses. DepartmentModifyDto alone adds parent_department, so only it accepts a
 * parent change; the other two subclasses add nothing to the base.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.Department.Dto
{
    public class DepartmentModifyBaseDto
    {
        /// <summary>
        /// Required.Always means a body without a non-null id fails to deserialize.
        /// </summary>
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty("title")]
        public OptionalValue<string> Title { get; set; }

        [JsonProperty("description")]
        public OptionalValue<string> Description { get; set; }

        [JsonProperty("data")]
        public OptionalValue<DepartmentExtraDataDto> Data { get; set; }

        [JsonProperty("department_access_groups")]
        public OptionalValue<List<OrderedAccessGroupDto>> DepartmentAccessGroups { get; set; }

        [JsonProperty("worktime_schedule")]
        public OptionalValue<WorktimeScheduleDigestDto> WorktimeSchedule { get; set; }
    }

    public class DepartmentModifyDto : DepartmentModifyBaseDto
    {
        [JsonProperty("parent_department")]
        public OptionalValue<DepartmentDigestDto> ParentDepartment { get; set; }
    }

    public class WithoutDepartmentDepartmentModifyDto : DepartmentModifyBaseDto
    {
    }

    public class SystemDepartmentModifyDto : DepartmentModifyBaseDto
    {
    }
}
