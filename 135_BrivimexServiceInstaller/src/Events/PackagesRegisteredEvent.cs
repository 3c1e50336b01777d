/*
 * Event payload listing the packages that were registered, as an EntityItems list of PackageDto.
 */
using System.Collections.Generic;

using Brivimex.Service.Installer.Dto;

namespace Brivimex.Service.Installer.Events
{
    [Name("packages_registered")]
    public class PackagesRegisteredEvent : EntityItems<PackageDto>
    {
        public PackagesRegisteredEvent() : base() { }
        public PackagesRegisteredEvent(IEnumerable<PackageDto> items) : base(items) { }
    }
}
