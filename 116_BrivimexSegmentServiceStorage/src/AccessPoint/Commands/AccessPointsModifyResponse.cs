/*
 * Response for access_points_modify whose Changes compare old and current AccessPointDto items.
 * The two-sequence constructor calls the inherited GetChanges with Endpoint as the key selector
 * and stores the result as a list.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_points_modify")]
    public class AccessPointsModifyResponse : EntityModifications<AccessPointDto>
    {
        public AccessPointsModifyResponse() { }
        
        public AccessPointsModifyResponse(
            IEnumerable<AccessPointDto> current,
            IEnumerable<AccessPointDto> old
        ) => Changes = GetChanges(current, old, x => x.Endpoint).ToList();
    }
}
