/*
 * Payload of the access_schedules_added event: full AccessScheduleDto items built empty, from one
 * item or from a sequence. Its shape matches AccessSchedulesAddResponse, differing only in its
 * [Name].
 */
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;
using Brivimex.Segment.Service.Storage.AccessSchedule.Resources;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Events
{
    [Name("access_schedules_added")]
    public class AccessSchedulesAddedEvent : EntityItems<AccessScheduleDto>
    {
        public AccessSchedulesAddedEvent() { }

        public AccessSchedulesAddedEvent(AccessScheduleDto item) : base(item) { }

        public AccessSchedulesAddedEvent(IEnumerable<AccessScheduleDto> items) : base(items) { }
    }
}
