/*
 * Delete reply holding full AccessScheduleDto items, built empty, from one DTO, or from a sequence
 * through the EntityItems base. Its Name value is the same as the delete arguments'.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
    [Name("access_schedules_delete")]
    public class AccessSchedulesDeleteResponse : EntityItems<AccessScheduleDto>
    {
        public AccessSchedulesDeleteResponse()
        {
        }

        public AccessSchedulesDeleteResponse(AccessScheduleDto dto) : base(dto)
        {
        }

        public AccessSchedulesDeleteResponse(IEnumerable<AccessScheduleDto> dtos) : base(dtos)
        {
        }
    }
}
