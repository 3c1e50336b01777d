/*
 * Request arguments for packages_get_by_categories. The categories come from the EntityCategories
 * base, and an optional Pagination travels beside them under the "pagination" key.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Brivimex.Service.Installer.Commands
{
    [Name(InstallerAPI.Commands.PackagesGetByCategories)]
    public class PackagesGetByCategoriesArguments : EntityCategories
    {
        public PackagesGetByCategoriesArguments() : base() { }
        /// <summary>
        /// Pagination defaults to null, so callers may omit it. Only the categories go to the base
        /// constructor, and the page setting is stored here.
        /// </summary>
        public PackagesGetByCategoriesArguments(string category, Pagination pagination = null) : base(category) { this.Pagination = pagination; }
        public PackagesGetByCategoriesArguments(IEnumerable<string> categories, Pagination pagination = null) : base(categories) { this.Pagination = pagination; }

        [JsonProperty("pagination", PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }
}
