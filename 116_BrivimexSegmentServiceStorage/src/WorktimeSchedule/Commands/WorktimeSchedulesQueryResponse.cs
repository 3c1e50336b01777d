/*
 * Response to worktime_schedules_query: a page of WorktimeScheduleDto items. The last constructor
 * also takes the total count and a Pagination, matching the list response.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_query")]
    public class WorktimeSchedulesQueryResponse : EntityPageItems<WorktimeScheduleDto>
    {
        public WorktimeSchedulesQueryResponse() { }
        public WorktimeSchedulesQueryResponse(WorktimeScheduleDto item) : base(item) { }
        public WorktimeSchedulesQueryResponse(IEnumerable<WorktimeScheduleDto> items) : base(items) { }
        public WorktimeSchedulesQueryResponse(IEnumerable<WorktimeScheduleDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
