/*
 * Arguments of schedules_add: a collection of add DTOs built empty, from one item, or from a
 * sequence, with each constructor passing straight to the base collection type.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using System.Collections.Generic;
    using Dto;

    [Name("schedules_add")]
    public class PeriodicSchedulesAddArguments : EntityItems<PeriodicScheduleAddDto>
    {
        public PeriodicSchedulesAddArguments()
        { }


        public PeriodicSchedulesAddArguments(PeriodicScheduleAddDto item)
            : base(item)
        { }


        public PeriodicSchedulesAddArguments(IEnumerable<PeriodicScheduleAddDto> items)
            : base(items)
        { }
    }
}
