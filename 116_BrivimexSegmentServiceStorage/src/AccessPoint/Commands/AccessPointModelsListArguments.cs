/*
 * Request for access_point_models_list that pairs Pagination with a set of node names. Neither
 * member is required in the JSON, so either may arrive null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_point_models_list")]
    public class AccessPointModelsListArguments
    {
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }

        [JsonProperty(PropertyName = "node_names")]
        public HashSet<string> NodeNames { get; set; }
    }
}
