/*
 * Describes subject search criteria as JSON: sets of ids, types, department ids, titles and
 * identifiers, plus three yes-or-no flags. Each property also carries a localized title attribute
 * that points at SubjectFilterTitle.
 */
using Newtonsoft.Json;

using Brivimex.Segment.Service.Storage.Subject.Filters.Resources;
using Brivimex.UISchema.Attributes;

using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Filters
{
    public class SubjectFilter : Brivimex.Filter.BaseFilter
    {
        /// <summary>
        /// Sets drop duplicate entries, and a missing key leaves the property null.
        /// </summary>
        [JsonProperty(PropertyName = "ids")]
        [TitleLocalized(typeof(SubjectFilterTitle))]
        public HashSet<string> Ids { get; set; }

        [JsonProperty(PropertyName = "types")]
        [TitleLocalized(typeof(SubjectFilterTitle))]
        public HashSet<string> Types { get; set; }

        [JsonProperty(PropertyName = "department_ids")]
        [TitleLocalized(typeof(SubjectFilterTitle))]
        public HashSet<string> DepartmentIds { get; set; }

        [JsonProperty(PropertyName = "titles")]
        [TitleLocalized(typeof(SubjectFilterTitle))]
        [UIControlStringArray]
        public HashSet<string> Titles { get; set; }

        /// <summary>
        /// Nullable flags have three states: true, false, or null when the key is absent or null.
        /// </summary>
        [JsonProperty(PropertyName = "is_blocked")]
        [TitleLocalized(typeof(SubjectFilterTitle))]
        [UIControlBoolean(Clearable = true)]
        public bool? IsBlocked { get; set; }

        [JsonProperty(PropertyName = "has_photo")]
        [TitleLocalized(typeof(SubjectFilterTitle))]
        [UIControlBoolean(Clearable = true)]
        public bool? HasPhoto { get; set; }

        [JsonProperty(PropertyName = "is_operator")]
        [TitleLocalized(typeof(SubjectFilterTitle))]
        [UIControlBoolean(Clearable = true)]
        public bool? IsOperator { get; set; }

        /// <summary>
        /// Marked with its own identifiers control, not the string-array control used for titles.
        /// </summary>
        [JsonProperty(PropertyName = "identifiers")]
        [TitleLocalized(typeof(SubjectFilterTitle))]
        [UIControlIdentifiers]
        public HashSet<string> Identifiers { get; set; }
    }
}
