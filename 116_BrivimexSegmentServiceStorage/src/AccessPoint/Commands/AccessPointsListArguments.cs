/*
 * Request for access_points_list that carries only a Pagination. It stays null when built with the
 * parameterless constructor or when pagination is absent from the JSON.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_points_list")]
    public class AccessPointsListArguments
    {
        public AccessPointsListArguments() { }

        public AccessPointsListArguments(Pagination pagination) => Pagination = pagination;

        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }
}
