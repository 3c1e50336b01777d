/*
 * Filter criteria for custom fields on top of BaseFilter: sets of ids, titles and field types.
 * Each set takes its title through CustomFieldFilterTitle, and titles and types also get a UI
 * control hint.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using Brivimex.CustomField;
using Brivimex.Filter;
using Brivimex.Segment.Service.Storage.CustomField.Filters.Resources;
using Brivimex.UISchema.Attributes;

namespace Brivimex.Segment.Service.Storage.CustomField.Filters {
    /// <summary>
    /// HashSet drops duplicate entries. The string sets use the default case-sensitive comparer, so
    /// "Phone" and "phone" stay as two separate titles, while "Phone" given twice becomes one.
    /// </summary>
    public class CustomFieldFilter : BaseFilter {

        /// <summary>
        /// Поиск по ID.
        /// </summary>
        [JsonProperty(PropertyName = "ids")]
        [TitleLocalized(typeof(CustomFieldFilterTitle))]
        public HashSet<string> Ids { get; set; }

        /// <summary>
        /// Поиск по наименованию.
        /// </summary>
        [UIControlStringArray()]
        [JsonProperty(PropertyName = "titles")]
        [TitleLocalized(typeof(CustomFieldFilterTitle))]
        public HashSet<string> Titles { get; set; }

        /// <summary>
        /// Поиск по типам добавленных полей.
        /// </summary>
        [UIControlCatalog()]
        [JsonProperty(PropertyName = "types")]
        [TitleLocalized(typeof(CustomFieldFilterTitle))]
        public HashSet<CustomFieldType> Types { get; set; }
    }
}
