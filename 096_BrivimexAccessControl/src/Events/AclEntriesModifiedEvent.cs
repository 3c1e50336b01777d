/*
 * Defines the "acl_entries_modified" event. It reports changed ACL entries by comparing current
 * and old lists, keyed by PrimaryKey, in the same way as the acl_entries_set response.
 */
using System.Collections.Generic;
using System.Linq;
using Brivimex;

namespace Brivimex.AccessControl.Events
{
    [Name("acl_entries_modified")]
    public class AclEntriesModifiedEvent : EntityModifications<AclEntryDto>
    {
        public AclEntriesModifiedEvent() : base()
        {
        }

        /// <summary>
        /// ToList fixes the computed changes when the event is built.
        /// </summary>
        public AclEntriesModifiedEvent(IEnumerable<AclEntryDto> current, IEnumerable<AclEntryDto> old)
        {
            this.Changes = EntityModifications<AclEntryDto>.GetChanges<AclEntryKeyDto>(current, old, x => x.PrimaryKey).ToList();
        }
    }
}
