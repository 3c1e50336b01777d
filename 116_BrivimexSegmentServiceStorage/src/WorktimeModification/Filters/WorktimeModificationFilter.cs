/*
 * Filter criteria for the query commands, extending BaseFilter. Each criterion is a HashSet, so
 * repeated values in the input collapse to one. All four take their localized titles from the
 * WorktimeModificationFilterTitle resource type.
 */
using Newtonsoft.Json;
using Brivimex.Filter;
using Brivimex.Schedule;
using Brivimex.Segment.Service.Storage.WorktimeModification.Filters.Resources;
using Brivimex.UISchema.Attributes;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.WorktimeModification.Filters
{
    public class WorktimeModificationFilter : BaseFilter
    {
        [JsonProperty(PropertyName = "ids")]
        [TitleLocalized(typeof(WorktimeModificationFilterTitle))]
        public HashSet<string> Ids { get; set; }

        [JsonProperty(PropertyName = "subject_ids")]
        [TitleLocalized(typeof(WorktimeModificationFilterTitle))]
        public HashSet<string> SubjectIds { get; set; }      

        /// <summary>
        /// Descriptions is the only string set marked as a string-array UI control. Ids and
        /// SubjectIds have no UI control attribute.
        /// </summary>
        [UIControlStringArray]
        [JsonProperty(PropertyName = "descriptions")]
        [TitleLocalized(typeof(WorktimeModificationFilterTitle))]
        public HashSet<string> Descriptions { get; set; }

        /// <summary>
        /// Interval types are matched against WorktimeFixIntervalType values and are marked as a
        /// catalog UI control.
        /// </summary>
        [UIControlCatalog]
        [JsonProperty(PropertyName = "interval_types")]
        [TitleLocalized(typeof(WorktimeModificationFilterTitle))]
        public HashSet<WorktimeFixIntervalType> IntervalTypes { get; set; }
    }
}
