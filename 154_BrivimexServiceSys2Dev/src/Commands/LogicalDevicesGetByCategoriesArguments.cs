/*
 * Argument payload for logical_devices_get_by_categories: the EntityCategories base holds the
 * category filter, and an optional Pagination is serialized under the JSON key pagination.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_get_by_categories")]
    public class LogicalDevicesGetByCategoriesArguments: EntityCategories
    {
        #region Properties
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
        #endregion

        #region Construction
        public LogicalDevicesGetByCategoriesArguments()
        {
        }

        /// <summary>
        /// Pagination defaults to null, so a caller can filter by categories without paging; the
        /// category goes to the base constructor first, then Pagination is assigned.
        /// </summary>
        public LogicalDevicesGetByCategoriesArguments(string category, Pagination pagination = null)
            : base(category)
        {
            Pagination = pagination;
        }

        public LogicalDevicesGetByCategoriesArguments(IEnumerable<string> categories, Pagination pagination = null)
            : base(categories)
        {
            Pagination = pagination;
        }
        #endregion
    }
}
