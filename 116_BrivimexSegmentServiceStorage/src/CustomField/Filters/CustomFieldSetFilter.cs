/*
 * Filter criteria for field sets on top of BaseFilter: sets of ids and titles, both titled through
 * CustomFieldSetFilterTitle. Only titles are marked as a string-array UI control.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using Brivimex.Filter;
using Brivimex.Segment.Service.Storage.CustomField.Filters.Resources;
using Brivimex.UISchema.Attributes;

namespace Brivimex.Segment.Service.Storage.CustomField.Filters {
    /// <summary>
    /// Duplicate ids or titles collapse into a single HashSet entry, compared case-sensitively.
    /// </summary>
    public class CustomFieldSetFilter : BaseFilter {

        /// <summary>
        /// Поиск по ID.
        /// </summary>
        [JsonProperty(PropertyName = "ids")]
        [TitleLocalized(typeof(CustomFieldSetFilterTitle))]
        public HashSet<string> Ids { get; set; }

        /// <summary>
        /// Поиск по наименованию.
        /// </summary>
        [UIControlStringArray()]
        [JsonProperty(PropertyName = "titles")]
        [TitleLocalized(typeof(CustomFieldSetFilterTitle))]
        public HashSet<string> Titles { get; set; }
    }
}
