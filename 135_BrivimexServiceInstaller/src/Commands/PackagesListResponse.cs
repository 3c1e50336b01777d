/*
 * Response to packages_list. It carries the lighter PackageDigestDto summaries rather than full
 * PackageDto records, in the paged EntityPageItems shape.
 */
using System.Collections.Generic;

using Brivimex.Service.Installer.Dto;

namespace Brivimex.Service.Installer.Commands
{
    [Name(InstallerAPI.Commands.PackagesList)]
    public class PackagesListResponse : EntityPageItems<PackageDigestDto>
    {
        public PackagesListResponse() : base() { }
        public PackagesListResponse(PackageDigestDto item) : base(item) { }
        public PackagesListResponse(IEnumerable<PackageDigestDto> items) : base(items) { }
        /// <summary>
        /// This is the paged form: the items, the total count and the applied Pagination are passed
        /// to the base.
        /// </summary>
        public PackagesListResponse(IEnumerable<PackageDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
