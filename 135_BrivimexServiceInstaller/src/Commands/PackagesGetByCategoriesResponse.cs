/*
 * Response to packages_get_by_categories, holding full PackageDto items in the paged
 * EntityPageItems shape.
 */
using System.Collections.Generic;

using Brivimex.Service.Installer.Dto;

namespace Brivimex.Service.Installer.Commands
{
    [Name(InstallerAPI.Commands.PackagesGetByCategories)]
    public class PackagesGetByCategoriesResponse : EntityPageItems<PackageDto>
    {
        public PackagesGetByCategoriesResponse() : base() { }
        public PackagesGetByCategoriesResponse(PackageDto item) : base(item) { }
        public PackagesGetByCategoriesResponse(IEnumerable<PackageDto> items) : base(items) { }
        /// <summary>
        /// This is the form for a page: the items, the total match count and the pagination that
        /// was applied all go to the base together.
        /// </summary>
        public PackagesGetByCategoriesResponse(IEnumerable<PackageDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
