/*
 * Describes the criteria a client may send to filter work-time schedules: sets of ids, titles and
 * descriptions, plus an optional production-calendar mode. Each criterion is labelled from the
 * WorktimeScheduleFilterTitle resource, and some are tagged with a UI control kind.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Calendar;
using Brivimex.Filter;
using Brivimex.Segment.Service.Storage.WorktimeSchedule.Filters.Resources;
using Brivimex.UISchema.Attributes;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Filters
{
    public class WorktimeScheduleFilter : BaseFilter
    {
        /// <summary>
        /// HashSet drops duplicate values from the JSON array, so ["a","a"] becomes one entry.
        /// </summary>
        [JsonProperty(PropertyName = "ids")]
        [TitleLocalized(typeof(WorktimeScheduleFilterTitle))]
        public HashSet<string> Ids { get; set; }

        [JsonProperty(PropertyName = "titles")]
        [TitleLocalized(typeof(WorktimeScheduleFilterTitle))]
        [UIControlStringArray]
        public HashSet<string> Titles { get; set; }

        [JsonProperty(PropertyName = "descriptions")]
        [TitleLocalized(typeof(WorktimeScheduleFilterTitle))]
        [UIControlStringArray]
        public HashSet<string> Descriptions { get; set; }

        [JsonProperty(PropertyName = "production_calendar_apply")]
        [TitleLocalized(typeof(WorktimeScheduleFilterTitle))]
        [UIControlCatalog]
        public ProductionCalendarApplyType? ProductionCalendarApply { get; set; }
    }
}
