/*
 * Response to worktime_schedules_list: a page of WorktimeScheduleDigestDto items rather than the
 * WorktimeScheduleDto used by get and query.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_list")]
    public class WorktimeSchedulesListResponse : EntityPageItems<WorktimeScheduleDigestDto>
    {
        public WorktimeSchedulesListResponse() { }
        public WorktimeSchedulesListResponse(WorktimeScheduleDigestDto item) : base(item) { }
        public WorktimeSchedulesListResponse(IEnumerable<WorktimeScheduleDigestDto> items) : base(items) { }
        /// <summary>
        /// This form adds the total count and the Pagination to the page, so a caller can work out
        /// the remaining pages.
        /// </summary>
        public WorktimeSchedulesListResponse(IEnumerable<WorktimeScheduleDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
