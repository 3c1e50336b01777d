/*
 * Request for access_points_delete_by_node_names: a set of node names, with duplicates collapsed
 * by the HashSet.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_points_delete_by_node_names")]
    public class AccessPointsDeleteByNodeNamesArguments
    {
        public HashSet<string> NodeNames { get; set; }
    }
}
