/*
 * Payload of access_schedules_modified, built from the schedules' current and old states. The
 * second constructor pairs the two sequences by Id through GetChanges and materializes the result
 * with ToList into Changes, so the event does not re-enumerate the caller's sequences later.
 */
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;
using Brivimex.Segment.Service.Storage.AccessSchedule.Resources;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Events
{
    [Name("access_schedules_modified")]
    public class AccessSchedulesModifiedEvent : EntityModifications<AccessScheduleDto>
    {
        public AccessSchedulesModifiedEvent() { }

        public AccessSchedulesModifiedEvent(IEnumerable<AccessScheduleDto> current, IEnumerable<AccessScheduleDto> old)
        {
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
