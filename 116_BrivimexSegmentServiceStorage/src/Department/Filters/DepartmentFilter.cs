/*
 * This holds the criteria for selecting departments, deserialized from snake_case keys. Every
 * criterion is a HashSet<string> with no initializer, so an omitted key stays null, and repeated
 * values within one set collapse under the default ordinal string comparison. Each criterion takes
 * its title from DepartmentFilterTitle, whose resource class has a string for each property name.
 * Each criterion except Ids also carries a UIControl attribute naming the control kind.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Filter;
using Brivimex.Segment.Service.Storage.Department.Filters.Resources;
using Brivimex.UISchema.Attributes;

namespace Brivimex.Segment.Service.Storage.Department.Filters
{
#pragma warning disable CS0618 // Type or member is obsolete
    public class DepartmentFilter : BaseFilter
    {
        /// <summary>
        /// Ids is the only criterion without a UIControl attribute.
        /// </summary>
        [JsonProperty("ids")]
        [TitleLocalized(typeof(DepartmentFilterTitle))]
        public HashSet<string> Ids { get; set; }

        [UIControlStringArray]
        [JsonProperty("titles")]
        [TitleLocalized(typeof(DepartmentFilterTitle))]
        public HashSet<string> Titles { get; set; }

        [UIControlStringArray]
        [JsonProperty("descriptions")]
        [TitleLocalized(typeof(DepartmentFilterTitle))]
        public HashSet<string> Descriptions { get; set; }

        [UIControlDepartmentsTree]
        [JsonProperty("parent_department_ids")]
        [TitleLocalized(typeof(DepartmentFilterTitle))]
        public HashSet<string> ParentDepartmentIds { get; set; }

        [UIControlDepartmentsTree]
        [JsonProperty("children_department_ids")]
        [TitleLocalized(typeof(DepartmentFilterTitle))]
        public HashSet<string> ChildrenDepartmentIds { get; set; }

        [UIControlSubjects]
        [JsonProperty("subject_ids")]
        [TitleLocalized(typeof(DepartmentFilterTitle))]
        public HashSet<string> SubjectIds { get; set; }

        [UIControlWorktimeSchedule]
        [JsonProperty("worktime_schedule_ids")]
        [TitleLocalized(typeof(DepartmentFilterTitle))]
        public HashSet<string> WorktimeScheduleIds { get; set; }
    }
#pragma warning restore CS0618 // Type or member is obsolete
}
