/*
 * Filter criteria for access groups. Each criterion is a HashSet, so repeated values collapse into
 * one. Titles and descriptions use a string-array UI control, and schedule and territory IDs use
 * controls for those entities. Ids carries no UI control attribute. Every criterion takes its
 * display title from AccessGroupFilterTitle.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Filter;
using Brivimex.Segment.Service.Storage.AccessGroup.Filters.Resources;
using Brivimex.UISchema.Attributes;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Filters
{
    public class AccessGroupFilter : BaseFilter
    {
        [JsonProperty(PropertyName = "ids")]
        [TitleLocalized(typeof(AccessGroupFilterTitle))]
        public HashSet<string> Ids { get; set; }

        [UIControlStringArray]
        [JsonProperty(PropertyName = "titles")]
        [TitleLocalized(typeof(AccessGroupFilterTitle))]
        public HashSet<string> Titles { get; set; }

        [UIControlStringArray]
        [JsonProperty(PropertyName = "descriptions")]
        [TitleLocalized(typeof(AccessGroupFilterTitle))]
        public HashSet<string> Descriptions { get; set; }

        [UIControlAccessSchedules]
        [JsonProperty(PropertyName = "access_schedule_ids")]
        [TitleLocalized(typeof(AccessGroupFilterTitle))]
        public HashSet<string> AccessScheduleIds { get; set; }

        [UIControlTerritories]
        [JsonProperty(PropertyName = "territory_ids")]
        [TitleLocalized(typeof(AccessGroupFilterTitle))]
        public HashSet<string> TerritoryIds { get; set; }

    }
}
