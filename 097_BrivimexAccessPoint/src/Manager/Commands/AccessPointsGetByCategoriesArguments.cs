using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command arguments for.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsGetByCategories"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsGetByCategories)]
    public class AccessPointsGetByCategoriesArguments : EntityCategories
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetByCategoriesArguments()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetByCategoriesArguments(string category, Pagination pagination = null) : base(category)
        {
            // Pagination is optional and defaults to null, which by the property's own
            // documentation means no paging. It is assigned after the base constructor has
            // recorded the single category, so both values are set before the object is returned.
            Pagination = pagination;
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetByCategoriesArguments(IEnumerable<string> categories, Pagination pagination = null) : base(categories)
        {
            // Same rule as the single-category constructor: a null pagination means no paging. The
            // categories sequence goes to the base constructor, and pagination is kept here
            // because the base type has no pagination argument.
            Pagination = pagination;
        }

        /// <summary>
        /// The pagination.
        /// </summary>
        /// <value>
        /// Null to retrieve all fields.
        /// </value>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }

        /// <summary>
        /// Indicates if the schema of the <see cref="Dto.AccessPointCapabilitiesDto.Configuration"/> property should be included in the command result.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the <see cref="Dto.AccessPointCapabilitiesDto.Configuration"/> schema should be retrieved in the command response; otherwise, <see langword="false"/>. Default is <c>false</c>.
        /// </value>
        /// <remarks>
        /// NOTE: Some clients may not need to retrieve a schema for the <see cref="Dto.AccessPointCapabilitiesDto.Configuration"/> property, including it as part of the command response would only generate an unnecessary overhead.
        /// </remarks>
        [JsonProperty(PropertyName = "include_configuration_schema")]
        public bool IncludeConfigurationSchema { get; set; }
    }
}
