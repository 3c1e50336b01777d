/*
 * Argument of access_schedules_add: a collection of AccessScheduleAddDto items, built empty, from
 * one item or from a sequence, each constructor forwarding to the EntityItems base.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
    [Name("access_schedules_add")]
    public class AccessSchedulesAddArguments : EntityItems<AccessScheduleAddDto>
    {
        public AccessSchedulesAddArguments() { }

        public AccessSchedulesAddArguments(AccessScheduleAddDto item) : base(item) { }

        public AccessSchedulesAddArguments(IEnumerable<AccessScheduleAddDto> items) : base(items) { }
    }
}
