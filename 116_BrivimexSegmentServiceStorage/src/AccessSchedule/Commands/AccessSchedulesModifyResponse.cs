/*
 * Modify reply whose Changes come from GetChanges over the current and old schedule lists. The
 * parameterless constructor leaves Changes unset.
 */
using System.Collections.Generic;
using System.Linq;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
    [Name("access_schedules_modify")]
    public class AccessSchedulesModifyResponse : EntityModifications<AccessScheduleDto>
    {
        public AccessSchedulesModifyResponse()
        {
        }

        public AccessSchedulesModifyResponse(IEnumerable<AccessScheduleDto> current, IEnumerable<AccessScheduleDto> old)
        {
            // Id is passed as the key selector, and ToList materializes the result so Changes
            // holds a fixed list, not a deferred query.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
