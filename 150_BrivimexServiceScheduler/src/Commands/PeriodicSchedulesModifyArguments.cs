/*
 * Arguments of schedules_modify: mutation DTOs, each naming a schedule by ID and carrying optional
 * field values, built empty, from one item, or from a sequence.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using System.Collections.Generic;
    using Dto;

    [Name("schedules_modify")]
    public class PeriodicSchedulesModifyArguments : EntityItems<PeriodicScheduleMutationDto>
    {
        public PeriodicSchedulesModifyArguments()
        { }

        public PeriodicSchedulesModifyArguments(PeriodicScheduleMutationDto item)
            : base(item)
        { }

        public PeriodicSchedulesModifyArguments(IEnumerable<PeriodicScheduleMutationDto> items)
            : base(items)
        { }
    }
}
