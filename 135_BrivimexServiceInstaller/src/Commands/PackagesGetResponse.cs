/*
 * Response to packages_get: a plain, unpaged EntityItems list of full PackageDto records.
 */
using System.Collections.Generic;

using Brivimex.Service.Installer.Dto;

namespace Brivimex.Service.Installer.Commands
{
    [Name(InstallerAPI.Commands.PackagesGet)]
    public class PackagesGetResponse : EntityItems<PackageDto>
    {
        public PackagesGetResponse() : base() { }
        public PackagesGetResponse(IEnumerable<PackageDto> items) : base(items) { }
    }
}
