/*
 * Reports a "scopes_modified" event whose Changes list compares the current and old EntityScope
 * sets.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.API.Events
{
    [Name("scopes_modified")]
    public class EntityScopesModifiedEvent : EntityModifications<EntityScope>
    {
        #region Constructors ([de]serialization)

        public EntityScopesModifiedEvent() { }

        public EntityScopesModifiedEvent(IEnumerable<EntityScope> current, IEnumerable<EntityScope> old)
        {
            // Scopes are matched by ID, and ToList materializes the changes once at construction.
            Changes = GetChanges(current, old, x => x.ID).ToList();
        }

        #endregion
    }
}
