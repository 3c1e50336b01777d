/*
 * Defines the "acl_entries_set" command. The arguments carry whole AclEntryDto items to store. The
 * response reports what changed rather than echoing those items, since it derives its changes from
 * current and previous entry lists.
 */
using System.Collections.Generic;
using System.Linq;
using Brivimex;
using Brivimex.AccessControl.Events;

namespace Brivimex.AccessControl.Commands
{
    [Name("acl_entries_set")]
    public class AclEntriesSetArguments : EntityItems<AclEntryDto>
    {
        public AclEntriesSetArguments()
            : base()
        {
        }

        public AclEntriesSetArguments(AclEntryDto item)
            : base(item)
        {
        }

        public AclEntriesSetArguments(IEnumerable<AclEntryDto> items)
            : base(items)
        {
        }
    }

    [Name("acl_entries_set")]
    public class AclEntriesSetResponse : EntityModifications<AclEntryDto>
    {
        public AclEntriesSetResponse()
        {
        }

        /// <summary>
        /// Matches current to old entries by PrimaryKey through GetChanges. ToList materializes the
        /// result, so Changes is fixed at construction and does not re-run the comparison on each
        /// read.
        /// </summary>
        public AclEntriesSetResponse(IEnumerable<AclEntryDto> current, IEnumerable<AclEntryDto> old)
        {
            this.Changes = EntityModifications<AclEntryDto>.GetChanges<AclEntryKeyDto>(current, old, x => x.PrimaryKey).ToList();
        }
    }
}
