/*
 * Holds criteria for selecting operators as a BaseFilter subclass whose properties serialize under
 * snake_case JSON names and carry localized titles and UI-control attributes. The multi-value
 * criteria are HashSets, so repeated ids, logins, group ids or titles collapse to one entry; the
 * nullable booleans and the nullable interval allow a criterion to be null.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Filters {
    using System;
    using global::System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using NodaTime;
    using Brivimex;
    using Brivimex.Authentication;
    using Brivimex.Filter;
    using Brivimex.Segment.Service.Storage;
    using Brivimex.Segment.Service.Storage.Operator.Dto;
    using Brivimex.UISchema.Attributes;
    
    
    public class OperatorFilter : BaseFilter {
                
        [JsonProperty(PropertyName="ids")]
        [TitleLocalized(typeof(Resources.OperatorFilterTitle))]
        public global::System.Collections.Generic.HashSet<global::System.String> Ids { get; set; }
        
        [JsonProperty(PropertyName="logins")]
        [TitleLocalized(typeof(Resources.OperatorFilterTitle))]
        public global::System.Collections.Generic.HashSet<global::System.String> Logins { get; set; }
        
        [JsonProperty(PropertyName="group_ids")]
        [TitleLocalized(typeof(Resources.OperatorFilterTitle))]
        public global::System.Collections.Generic.HashSet<global::System.String> GroupIds { get; set; }
        
        /// <summary>
        /// Titles is the only set marked with a string-array control; the other sets carry no
        /// UI-control attribute.
        /// </summary>
        [UIControlStringArray]
        [JsonProperty(PropertyName="titles")]
        [TitleLocalized(typeof(Resources.OperatorFilterTitle))]
        public global::System.Collections.Generic.HashSet<global::System.String> Titles { get; set; }
        
        /// <summary>
        /// Clearable pairs with the nullable bool so the control can hold null as well as true or
        /// false; IsTemporaryBlocked below uses the same setup.
        /// </summary>
        [UIControlBoolean(Clearable = true)]
        [JsonProperty(PropertyName="is_blocked")]
        [TitleLocalized(typeof(Resources.OperatorFilterTitle))]
        public bool? IsBlocked { get; set; }
        
        [UIControlBoolean(Clearable = true)]
        [JsonProperty(PropertyName="is_temporary_blocked")]
        [TitleLocalized(typeof(Resources.OperatorFilterTitle))]
        public bool? IsTemporaryBlocked { get; set; }
        
        /// <summary>
        /// Nullable interval edited through a date-time range control; it is null when no
        /// password-change window is given.
        /// </summary>
        [UIControlRangeDateTime]
        [JsonProperty(PropertyName="password_changed_at_interval")]
        [TitleLocalized(typeof(Resources.OperatorFilterTitle))]
        public NodaTime.DateTimeOffsetComplexInterval? PasswordChangedAtInterval { get; set; }
    }
}
