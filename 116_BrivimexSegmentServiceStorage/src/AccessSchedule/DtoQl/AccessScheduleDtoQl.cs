/*
 * Query-language projection of a schedule, declaring title, description and schedule with no JSON
 * requirements. It passes its own type as the generic argument of the DtoQl base.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.DtoQl;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.DtoQl
{
    public class AccessScheduleDtoQl : DtoQl<AccessScheduleDtoQl>
    {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "schedule")]
        public Brivimex.Schedule.AccessSchedule Schedule { get; set; }
    }
}
