/*
 * Event access_points_unregistered: an EntityItems list of AccessPointWithLocalizationsDto, built
 * empty, from one item or from many. It mirrors AccessPointsRegisteredEvent apart from its
 * NameAttribute value.
 */
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Events
{
    [NameAttribute("access_points_unregistered")]
    public class AccessPointsUnregisteredEvent : EntityItems<AccessPointWithLocalizationsDto>
    {
        public AccessPointsUnregisteredEvent() : base()
        {
        }

        public AccessPointsUnregisteredEvent(AccessPointWithLocalizationsDto item) : base(item)
        {
        }

        public AccessPointsUnregisteredEvent(IEnumerable<AccessPointWithLocalizationsDto> items) : base(items)
        {
        }
    }
}
