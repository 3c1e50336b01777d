/*
 * Payload of the access_schedules_deleted event: the removed schedules as full AccessScheduleDto
 * items rather than bare ids. It is built empty, from one item or from a sequence through the
 * EntityItems base.
 */
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;
using Brivimex.Segment.Service.Storage.AccessSchedule.Resources;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Events
{
    [Name("access_schedules_deleted")]
    public class AccessSchedulesDeletedEvent : EntityItems<AccessScheduleDto>
    {
        public AccessSchedulesDeletedEvent() { }

        public AccessSchedulesDeletedEvent(AccessScheduleDto item) : base(item) { }

        public AccessSchedulesDeletedEvent(IEnumerable<AccessScheduleDto> items) : base(items) { }
    }
}
