/*
 * Filter criteria for visitor requests, exchanged as JSON. Each property pairs a snake_case JSON
 * name with a title from the VisitorRequestFilterTitle resource and a UI control attribute naming
 * the picker to show: a catalog for states, operator, subject, identifier and department-tree
 * pickers for the ID sets, and local date-time range pickers for the three intervals. Every
 * criterion is optional: none is marked JsonRequired, the sets are reference types and the
 * intervals are nullable.
 */
using Newtonsoft.Json;
using Brivimex.Filter;
using Brivimex.Service.VisitorControl.Resources;
using Brivimex.UISchema.Attributes;
using System.Collections.Generic;
using NodaTime;
using Brivimex.Service.VisitorControl.Filters.Resources;

namespace Brivimex.Service.VisitorControl.Filters
{
    /// <summary>
    /// The state and ID criteria are HashSets, so duplicates in an incoming JSON array collapse
    /// into one element and membership tests are constant time on average. The intervals use
    /// NodaTime local date-times, with no time zone attached, matching the Local flag on their
    /// range controls.
    /// </summary>
    public class VisitorRequestFilter :
        BaseFilter
    {
        //
        // States
        //

        [UIControlCatalog]

        [JsonProperty(PropertyName = "states")]
        [TitleLocalized(typeof(VisitorRequestFilterTitle))]
        public HashSet<RequestStateType> States { get; set; }

        //
        // OperatorIDs
        //
        [UIControlOperators]
        [JsonProperty(PropertyName = "operator_ids")]
        [TitleLocalized(typeof(VisitorRequestFilterTitle))]
        public HashSet<string> OperatorIDs { get; set; }

        //
        // VisitorIDs
        //

        [UIControlSubjects]

        [JsonProperty(PropertyName = "visitor_ids")]
        [TitleLocalized(typeof(VisitorRequestFilterTitle))]
        public HashSet<string> VisitorIDs { get; set; }

        //
        // IdentifierIDs
        //

        [UIControlIdentifiers]

        [JsonProperty(PropertyName = "identifier_ids")]
        [TitleLocalized(typeof(VisitorRequestFilterTitle))]
        public HashSet<string> IdentifierIDs { get; set; }

        //
        // HostDepartmentIDs
        //

        [UIControlDepartmentsTree]

        [JsonProperty(PropertyName = "host_department_ids")]
        [TitleLocalized(typeof(VisitorRequestFilterTitle))]
        public HashSet<string> HostDepartmentIDs { get; set; }

        //
        // HostSubjectIDs
        //

        [UIControlSubjects]

        [JsonProperty(PropertyName = "host_subject_ids")]
        [TitleLocalized(typeof(VisitorRequestFilterTitle))]
        public HashSet<string> HostSubjectIDs { get; set; }

        //
        // CreatedAtInterval
        //

        [UIControlRangeDateTime(Local = true)]

        [JsonProperty(PropertyName = "created_at_interval")]
        [TitleLocalized(typeof(VisitorRequestFilterTitle))]
        public LocalDateTimeComplexInterval? CreatedAtInterval { get; set; }

        //
        // ActivatedAtInterval
        //

        [UIControlRangeDateTime(Local = true)]

        [JsonProperty(PropertyName = "activated_at_interval")]
        [TitleLocalized(typeof(VisitorRequestFilterTitle))]
        public LocalDateTimeComplexInterval? ActivatedAtInterval { get; set; }

        //
        // ValidityInterval
        //

        [UIControlRangeDateTime(Local = true)]

        [JsonProperty(PropertyName = "validity_interval")]
        [TitleLocalized(typeof(VisitorRequestFilterTitle))]
        public LocalDateTimeComplexInterval? ValidityInterval { get; set; }
    } // VisitorRequestFilter
} // Brivimex.Service.VisitorControl.Filters
