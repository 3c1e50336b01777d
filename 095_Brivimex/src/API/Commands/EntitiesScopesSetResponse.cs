/*
 * Answers "scopes_set" with the changes between the current and old EntityScope sets.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.API.Commands
{
    [Name("scopes_set")]
    public class EntitiesScopesSetResponse : EntityModifications<EntityScope>
    {
        #region Constructors ([de]serialization)

        public EntitiesScopesSetResponse() { }

        public EntitiesScopesSetResponse(IEnumerable<EntityScope> current, IEnumerable<EntityScope> old)
        {
            // GetChanges pairs scopes by ID, and ToList runs it once so Changes holds a fixed
            // list.
            Changes = GetChanges(current, old, x => x.ID).ToList();
        }

        #endregion
    }
}
