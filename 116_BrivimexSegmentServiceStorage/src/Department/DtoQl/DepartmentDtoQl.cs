/*
 * This is the department shape for the QL query path. ParentDepartment is itself a
 * DepartmentDtoQl, so parents can nest as deep as the data supplies. EmployeesCount is a nullable
 * int, so an absent count stays null instead of reading as zero.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Segment.Service.Storage.DtoQl;
using Brivimex.Segment.Service.Storage.WorktimeSchedule.DtoQl;

namespace Brivimex.Segment.Service.Storage.Department.DtoQl
{
    public class DepartmentDtoQl : DtoQl<DepartmentDtoQl>
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("data")]
        public DepartmentExtraDataDto Data { get; set; }

        [JsonProperty("parent_department")]
        public DepartmentDtoQl ParentDepartment { get; set; }

        [JsonProperty("employees_count")]
        public int? EmployeesCount { get; set; }

        [JsonProperty("worktime_schedule")]
        public WorktimeScheduleDtoQl WorktimeSchedule { get; set; }
    }
}
