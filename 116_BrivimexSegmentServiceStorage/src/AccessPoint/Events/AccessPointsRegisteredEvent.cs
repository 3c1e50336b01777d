/*
 * Event access_points_registered: an EntityItems list of AccessPointWithLocalizationsDto, built
 * empty, from one item or from many. It uses the same payload type as the unregistered and
 * modified events.
 */
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Events
{
    [NameAttribute("access_points_registered")]
    public class AccessPointsRegisteredEvent : EntityItems<AccessPointWithLocalizationsDto>
    {
        public AccessPointsRegisteredEvent() : base()
        {
        }

        public AccessPointsRegisteredEvent(AccessPointWithLocalizationsDto item) : base(item)
        {
        }

        public AccessPointsRegisteredEvent(IEnumerable<AccessPointWithLocalizationsDto> items) : base(items)
        {
        }
    }
}
