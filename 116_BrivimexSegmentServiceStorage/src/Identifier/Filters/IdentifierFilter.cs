/*
 * Filter for identifier queries that extends BaseFilter with optional criteria sets and a validity
 * interval; each property has a fixed JSON name and a localized title, and some also carry UI
 * control attributes.
 */
using Newtonsoft.Json;
using Brivimex.AccessControl;
using Brivimex.Segment.Service.Storage.Identifier.Filters.Resources;
using Brivimex.UISchema.Attributes;
using System.Collections.Generic;
using System.Json.Serialization;
namespace Brivimex.Segment.Service.Storage.Identifier.Filters
{
    public class IdentifierFilter : Brivimex.Filter.BaseFilter
    {
        /// <summary>
        /// Because these are HashSet properties, duplicate values in an incoming JSON array are
        /// added once, so repeated ids collapse to a single entry.
        /// </summary>
        [JsonProperty(PropertyName = "ids"), TitleLocalized(typeof(IdentifierFilterTitle))]
        public HashSet<string> Ids { get; set; }

        /// <summary>
        /// Whether two codes count as duplicates depends on how IdentifierCode defines equality.
        /// </summary>
        [JsonProperty(PropertyName = "codes"), TitleLocalized(typeof(IdentifierFilterTitle))]
        public HashSet<IdentifierCode> Codes { get; set; }

        [JsonProperty(PropertyName = "pins"), TitleLocalized(typeof(IdentifierFilterTitle))]
        public HashSet<string> Pins { get; set; }

        [JsonProperty(PropertyName = "types"), UIControlCatalog, TitleLocalized(typeof(IdentifierFilterTitle))]
        public HashSet<IdentifierType> Types { get; set; }

        [JsonProperty(PropertyName = "titles"), UIControlStringArray, TitleLocalized(typeof(IdentifierFilterTitle))]
        public HashSet<string> Titles { get; set; }

        [JsonProperty(PropertyName = "subjects"), UIControlSubjects, TitleLocalized(typeof(IdentifierFilterTitle))]
        public HashSet<string> Subjects { get; set; }

        /// <summary>
        /// A single interval rather than a set, read and written under the name validity_interval.
        /// </summary>
        [JsonProperty(PropertyName = "validity_interval"), UIControlRangeDateTime, TitleLocalized(typeof(IdentifierFilterTitle))]
        public DateTimeOffsetInterval ValidityInterval { get; set; }
    }
}
