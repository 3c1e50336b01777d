/*
 * Response of schedules_add, holding full schedule DTOs; unlike the arguments it has no
 * single-item constructor, only an empty one and one taking a sequence.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using System.Collections.Generic;
    using Dto;

    [Name("schedules_add")]
    public class PeriodicSchedulesAddResponse : EntityItems<PeriodicScheduleDto>
    {
        public PeriodicSchedulesAddResponse()
        { }


        public PeriodicSchedulesAddResponse(IEnumerable<PeriodicScheduleDto> items)
            : base(items)
        { }
    }
}
