/*
 * Response to packages_query, holding full PackageDto matches in the paged EntityPageItems shape.
 */
using System.Collections.Generic;

using Brivimex.Service.Installer.Dto;

namespace Brivimex.Service.Installer.Commands
{
    [Name(InstallerAPI.Commands.PackagesQuery)]
    public class PackagesQueryResponse : EntityPageItems<PackageDto>
    {
        public PackagesQueryResponse() : base() { }
        public PackagesQueryResponse(PackageDto item) : base(item) { }
        public PackagesQueryResponse(IEnumerable<PackageDto> items) : base(items) { }
        public PackagesQueryResponse(IEnumerable<PackageDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
