/*
 * Request for access_points_query: an EntityQuery over AccessPointFilter that adds no members of
 * its own.
 */
using Newtonsoft.Json;
using Brivimex.Filter;
using Brivimex.Schedule;
using Brivimex.Segment.Service.Storage.AccessPoint.Filters;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_points_query")]
    public class AccessPointsQueryArguments : EntityQuery<AccessPointFilter>
    {
    }
}
