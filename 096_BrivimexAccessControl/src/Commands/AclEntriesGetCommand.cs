/*
 * Defines the "acl_entries_get" command. The arguments list the AclEntryKeyDto keys to look up,
 * and the response lists matching AclEntryDto items. The shared Name ties the two classes
 * together. Every constructor passes its key or item, or a sequence of them, straight to the base
 * class.
 */
using System.Collections.Generic;
using Brivimex;

namespace Brivimex.AccessControl.Commands
{
    [Name("acl_entries_get")]
    public class AclEntriesGetArguments : EntityIDs<AclEntryKeyDto>
    {
        public AclEntriesGetArguments()
            : base()
        {
        }

        public AclEntriesGetArguments(AclEntryKeyDto id)
            : base(id)
        {
        }

        public AclEntriesGetArguments(IEnumerable<AclEntryKeyDto> ids)
            : base(ids)
        {
        }
    }

    [Name("acl_entries_get")]
    public class AclEntriesGetResponse : EntityItems<AclEntryDto>
    {
        public AclEntriesGetResponse()
        {
        }

        public AclEntriesGetResponse(AclEntryDto item)
            : base(item)
        {
        }

        public AclEntriesGetResponse(IEnumerable<AclEntryDto> items)
            : base(items)
        {
        }
    }
}
