/*
 * Arguments of schedules_get_by_categories: one or more category names held by the base class,
 * plus a pagination value serialized under "pagination".
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    [Name("schedules_get_by_categories")]
    public class PeriodicSchedulesGetByCategoriesArguments : EntityCategories
    {
        public PeriodicSchedulesGetByCategoriesArguments()
        { }

        /// <summary>
        /// Omitting pagination leaves default(Pagination), the same value the parameterless
        /// constructor leaves in the property.
        /// </summary>
        public PeriodicSchedulesGetByCategoriesArguments(string category, Pagination pagination = default) : base(category)
        {
            Pagination = pagination;
        }

        public PeriodicSchedulesGetByCategoriesArguments(IEnumerable<string> categories, Pagination pagination = default) : base(categories)
        {
            Pagination = pagination;
        }

        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }
}
