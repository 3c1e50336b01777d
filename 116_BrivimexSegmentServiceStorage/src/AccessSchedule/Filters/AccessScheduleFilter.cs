/*
 * Filter criteria for access schedules, extending BaseFilter with sets of ids, titles and
 * descriptions, each titled from AccessScheduleFilterTitle. Because they are HashSets, repeated
 * values in the JSON collapse into one entry.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Filter;
using Brivimex.Segment.Service.Storage.AccessSchedule.Filters.Resources;
using Brivimex.UISchema.Attributes;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Filters
{
    public class AccessScheduleFilter : BaseFilter
    {
        /// <summary>
        /// Unlike titles and descriptions, ids carry no UIControlStringArray attribute, so only
        /// those two are marked for a string array control.
        /// </summary>
        [JsonProperty(PropertyName = "ids")]
        [TitleLocalized(typeof(AccessScheduleFilterTitle))]
        public HashSet<string> Ids { get; set; }

        [UIControlStringArray]
        [JsonProperty(PropertyName = "titles")]
        [TitleLocalized(typeof(AccessScheduleFilterTitle))]
        public HashSet<string> Titles { get; set; }

        [UIControlStringArray]
        [JsonProperty(PropertyName = "descriptions")]
        [TitleLocalized(typeof(AccessScheduleFilterTitle))]
        public HashSet<string> Descriptions { get; set; }
    }
}
