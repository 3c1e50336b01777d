/*
 * Event raised when packages change. It records per-package differences between a current and an
 * old list.
 */
using System.Collections.Generic;
using System.Linq;

using Brivimex.Service.Installer.Dto;

namespace Brivimex.Service.Installer.Events
{
    [Name("packages_modified")]
    public class PackagesModifiedEvent : EntityModifications<PackageDto>
    {
        public PackagesModifiedEvent() : base() { }

        public PackagesModifiedEvent(IEnumerable<PackageDto> current, IEnumerable<PackageDto> old)
            : base()
        {
            // Name is the key handed to GetChanges. ToList stores a fixed list, so the event does
            // not keep a lazy query over its inputs.
            this.Changes =
                GetChanges(current, old, x => x.Name)
                    .ToList();
        }
    }
}
