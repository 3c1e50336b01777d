/*
 * Result of access_schedules_add, holding AccessScheduleDto items, which unlike the add input
 * carry an Id. Its [Name] repeats the command string declared in AccessScheduleAPI.Commands.
 */
using System.Collections.Generic;
using Brivimex;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
    [Name("access_schedules_add")]
    public class AccessSchedulesAddResponse : EntityItems<AccessScheduleDto>
    {
        public AccessSchedulesAddResponse() { }

        public AccessSchedulesAddResponse(AccessScheduleDto item) : base(item) { }

        public AccessSchedulesAddResponse(IEnumerable<AccessScheduleDto> items) : base(items) { }
    }
}
