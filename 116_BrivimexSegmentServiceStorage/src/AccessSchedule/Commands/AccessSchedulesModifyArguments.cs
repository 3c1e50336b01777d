/*
 * Modify request carrying AccessScheduleModifyDto items, not full DTOs, built empty, from one
 * item, or from a sequence through the EntityItems base.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
    [Name("access_schedules_modify")]
    public class AccessSchedulesModifyArguments : EntityItems<AccessScheduleModifyDto>
    {
        public AccessSchedulesModifyArguments()
        {
        }

        public AccessSchedulesModifyArguments(AccessScheduleModifyDto item) : base(item)
        {
        }

        public AccessSchedulesModifyArguments(IEnumerable<AccessScheduleModifyDto> items) : base(items)
        {
        }
    }
}
