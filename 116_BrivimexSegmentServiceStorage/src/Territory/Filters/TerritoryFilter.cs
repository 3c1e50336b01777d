/*
 * Two filters based on BaseFilter. TerritoryFilter holds optional criteria, each serialized under
 * a snake_case JSON name and titled from TerritoryFilterTitle resources.
 * TerritoriesBySubjectsAccessFilter takes a required set of subject ids. Every property is a
 * nullable type, so a criterion the input leaves out stays null.
 */
using Brivimex.UISchema.Attributes;
using Brivimex.AccessPoint;
using Brivimex.Filter;
using Brivimex.Territory;
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Territory.Filters.Resources;

namespace Brivimex.Segment.Service.Storage.Territory.Filters
{
    public class TerritoryFilter : BaseFilter
    {
        [JsonProperty(PropertyName = "ids")]
        [TitleLocalized(typeof(TerritoryFilterTitle))]
        public HashSet<string> Ids { get; set; }

        [JsonProperty(PropertyName = "is_include_outer_world")]
        [TitleLocalized(typeof(TerritoryFilterTitle))]
        public bool? IsIncludeOuterWorld { get; set; }

        /// <summary>
        /// The JSON name territory_types differs from the property name Types, so input must use
        /// territory_types.
        /// </summary>
        [JsonProperty(PropertyName = "territory_types")]
        [TitleLocalized(typeof(TerritoryFilterTitle))]
        public HashSet<TerritoryType> Types { get; set; }

        [JsonProperty(PropertyName = "access_point_types")]
        [TitleLocalized(typeof(TerritoryFilterTitle))]
        public HashSet<AccessPointType> AccessPointTypes { get; set; }

        [JsonProperty(PropertyName = "group_ids")]
        [TitleLocalized(typeof(TerritoryFilterTitle))]
        public HashSet<string> GroupIds { get; set; }

        /// <summary>
        /// UIControlStringArray attaches a string-array UI control to Titles and Descriptions; Ids
        /// and GroupIds have no UI control attribute.
        /// </summary>
        [UIControlStringArray]
        [JsonProperty(PropertyName = "titles")]
        [TitleLocalized(typeof(TerritoryFilterTitle))]
        public HashSet<string> Titles { get; set; }

        [UIControlStringArray]
        [JsonProperty(PropertyName = "descriptions")]
        [TitleLocalized(typeof(TerritoryFilterTitle))]
        public HashSet<string> Descriptions { get; set; }

        /// <summary>
        /// Clearable = true on a bool? gives a third, unset state besides true and false.
        /// </summary>
        [UIControlBoolean(Clearable = true)]
        [JsonProperty(PropertyName = "is_orphaned")]
        [TitleLocalized(typeof(TerritoryFilterTitle))]
        public bool? IsOrphaned { get; set; }

        /// <summary>
        /// UIControlSubjects attaches the subjects UI control to the owner id set.
        /// </summary>
        [UIControlSubjects]
        [JsonProperty(PropertyName = "owner_subject_ids")]
        [TitleLocalized(typeof(TerritoryFilterTitle))]
        public HashSet<string> OwnerSubjectIds { get; set; }

        [UIControlBoolean(Clearable = true)]
        [JsonProperty(PropertyName = "is_anti_pass_back_on")]
        [TitleLocalized(typeof(TerritoryFilterTitle))]
        public bool? IsAntiPassBackOn { get; set; }
    }

    /// <summary>
    /// Filter whose only criterion is SubjectIds; JsonRequired makes Json.NET deserialization throw
    /// when subject_ids is missing or null.
    /// </summary>
    public class TerritoriesBySubjectsAccessFilter : BaseFilter
    {
        [JsonProperty(PropertyName = "subject_ids")]
        [JsonRequired]
        public HashSet<string> SubjectIds { get; set; }
    }
}
