using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Device.Manager.Commands
{
    using API;

    /// <summary>
    /// Device(s) get by categories arguments.
    /// </summary>
    [Name(DeviceManagerBaseAPI.Commands.DevicesGetByCategories)]
    public class DevicesGetByCategoriesArguments : EntityCategories
    {
        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesGetByCategoriesArguments() { }

        /// <summary>
        /// Constructor that takes a device category and optional paging parameters.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="pagination">The pagination.</param>
        public DevicesGetByCategoriesArguments(string category, Pagination pagination = null) : base(category)
        {
            // Pagination may stay null when the caller omits it; the property is then serialized
            // as null or left to the receiver's default paging. Because the category constructor
            // runs first, the categories are set before the pagination is assigned.
            Pagination = pagination;
        }

        /// <summary>
        /// Constructor that takes a device categories and optional paging parameters.
        /// </summary>
        /// <param name="categories">The categories.</param>
        /// <param name="pagination">The pagination.</param>
        public DevicesGetByCategoriesArguments(IEnumerable<string> categories, Pagination pagination = null) : base(categories)
        {
            // Same rule as the single-category form: a null pagination is kept as given rather
            // than replaced by a default page, so both constructors leave the arguments in the
            // same shape for the same paging input.
            Pagination = pagination;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Pagination (page).
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }

        /// <summary>
        /// Includes configuration schema information in the response.
        /// </summary>
        [JsonProperty(PropertyName = "include_configuration_schema")]
        public bool IncludeConfigurationSchema { get; set; }

        #endregion
    }
}
