/*
 * Get reply holding full AccessScheduleDto items, built empty, from one item, or from a sequence
 * via EntityItems. Its Name value is the same as AccessSchedulesGetArguments'.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
    [Name("access_schedules_get")]
    public class AccessSchedulesGetResponse : EntityItems<AccessScheduleDto>
    {
        public AccessSchedulesGetResponse()
        {
        }

        public AccessSchedulesGetResponse(AccessScheduleDto item) : base(item)
        {
        }

        public AccessSchedulesGetResponse(IEnumerable<AccessScheduleDto> items) : base(items)
        {
        }
    }
}
