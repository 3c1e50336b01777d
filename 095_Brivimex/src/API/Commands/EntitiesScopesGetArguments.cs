/*
 * Carries string entity IDs for the "scopes_get" command, built empty for deserialization or
 * seeded from one ID or a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.API.Commands
{
    [Name("scopes_get")]
    public class EntitiesScopesGetArguments : EntityIDs<string>
    {
        #region Constructors ([de]serialization)

        public EntitiesScopesGetArguments() { }

        public EntitiesScopesGetArguments(string id) : base(id) { }

        public EntitiesScopesGetArguments(IEnumerable<string> ids) : base(ids) { }

        #endregion
    }
}
