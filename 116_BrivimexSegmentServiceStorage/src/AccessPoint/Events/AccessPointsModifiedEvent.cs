/*
 * Event access_points_modified, holding Changes between old and current
 * AccessPointWithLocalizationsDto items. Like AccessPointsModifyResponse, its two-sequence
 * constructor calls GetChanges with Endpoint as the key selector and stores the result as a list.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Events
{
    [NameAttribute("access_points_modified")]
    public class AccessPointsModifiedEvent : EntityModifications<AccessPointWithLocalizationsDto>
    {
        public AccessPointsModifiedEvent() { }
        
        public AccessPointsModifiedEvent(
            IEnumerable<AccessPointWithLocalizationsDto> current,
            IEnumerable<AccessPointWithLocalizationsDto> old
        ) => Changes = GetChanges(current, old, x => x.Endpoint).ToList();
    }
}
