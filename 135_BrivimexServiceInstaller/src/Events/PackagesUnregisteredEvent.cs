/*
 * Event payload listing the packages that were unregistered, as an EntityItems list of PackageDto.
 */
using System.Collections.Generic;

using Brivimex.Service.Installer.Dto;

namespace Brivimex.Service.Installer.Events
{
    [Name("packages_unregistered")]
    public class PackagesUnregisteredEvent : EntityItems<PackageDto>
    {
        public PackagesUnregisteredEvent() : base() { }
        public PackagesUnregisteredEvent(IEnumerable<PackageDto> items) : base(items) { }
    }
}
