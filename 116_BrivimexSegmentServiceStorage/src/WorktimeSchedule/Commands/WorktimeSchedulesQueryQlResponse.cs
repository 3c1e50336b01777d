/*
 * Response to worktime_schedules_query_ql: a page of WorktimeScheduleDtoQl items instead of
 * WorktimeScheduleDto. It is built empty, from one item, from a sequence, or from a sequence with
 * a total count and pagination.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.WorktimeSchedule.DtoQl;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_query_ql")]
    public class WorktimeSchedulesQueryQlResponse : EntityPageItems<WorktimeScheduleDtoQl>
    {
        public WorktimeSchedulesQueryQlResponse() { }
        public WorktimeSchedulesQueryQlResponse(WorktimeScheduleDtoQl item) : base(item) { }
        public WorktimeSchedulesQueryQlResponse(IEnumerable<WorktimeScheduleDtoQl> items) : base(items) { }
        public WorktimeSchedulesQueryQlResponse(IEnumerable<WorktimeScheduleDtoQl> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
