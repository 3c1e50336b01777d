/*
 * Defines the "acl_entries_delete" command. The arguments hold AclEntryKeyDto keys of entries, and
 * the response holds full AclEntryDto items. Both classes share one Name, which pairs request with
 * reply. Each class has an empty, a single-item and a sequence constructor that pass straight to
 * its base collection.
 */
using System.Collections.Generic;
using Brivimex;

namespace Brivimex.AccessControl.Commands
{
    [Name("acl_entries_delete")]
    public class AclEntriesDeleteArguments : EntityIDs<AclEntryKeyDto>
    {
        public AclEntriesDeleteArguments()
            : base()
        {
        }

        public AclEntriesDeleteArguments(AclEntryKeyDto id)
            : base(id)
        {
        }

        public AclEntriesDeleteArguments(IEnumerable<AclEntryKeyDto> ids)
            : base(ids)
        {
        }
    }

    /// <summary>
    /// Holds whole entries rather than the keys sent in the arguments.
    /// </summary>
    [Name("acl_entries_delete")]
    public class AclEntriesDeleteResponse : EntityItems<AclEntryDto>
    {
        public AclEntriesDeleteResponse()
        {
        }

        public AclEntriesDeleteResponse(AclEntryDto item)
            : base(item)
        {
        }

        public AclEntriesDeleteResponse(IEnumerable<AclEntryDto> items)
            : base(items)
        {
        }
    }
}
