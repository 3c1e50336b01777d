/*
 * Filter criteria for querying operator groups, used as the type argument of both query argument
 * classes. Every criterion is a HashSet, so repeated values collapse to one. Titles, descriptions
 * and permissions carry UI control attributes, either string array or catalog, while ids and
 * scopes carry none. Every property takes its localized title from OperatorGroupFilterTitle.
 */
using Newtonsoft.Json;
using Brivimex.Authorization;
using Brivimex.Filter;
using Brivimex.Security;
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.OperatorGroup.Filters.Resources;
using Brivimex.UISchema.Attributes;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Filters
{
    public class OperatorGroupFilter : BaseFilter
    {
        [JsonProperty("ids")]
        [TitleLocalized(typeof(OperatorGroupFilterTitle))]

        public HashSet<string> Ids { get; set; }

        [UIControlStringArray]
        [JsonProperty("titles")]
        [TitleLocalized(typeof(OperatorGroupFilterTitle))]

        public HashSet<string> Titles { get; set; }

        [UIControlStringArray]
        [JsonProperty("descriptions")]
        [TitleLocalized(typeof(OperatorGroupFilterTitle))]

        public HashSet<string> Descriptions { get; set; }

        [UIControlCatalog]

        
        [JsonProperty("permissions")]
        [TitleLocalized(typeof(OperatorGroupFilterTitle))]

        public HashSet<PermissionType> Permissions { get; set; }


        [JsonProperty("scopes")]
        [TitleLocalized(typeof(OperatorGroupFilterTitle))]

        public HashSet<MandatorySecurityScope> Scopes { get; set; }
    }
}
