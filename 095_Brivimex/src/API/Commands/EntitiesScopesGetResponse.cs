/*
 * Answers "scopes_get" with EntityScope items, built empty for deserialization or from a single
 * scope or a sequence of them.
 */
using System.Collections.Generic;

namespace Brivimex.API.Commands
{
    [Name("scopes_get")]
    public class EntitiesScopesGetResponse : EntityItems<EntityScope>
    {
        #region Constructors ([de]serialization)

        public EntitiesScopesGetResponse() { }

        public EntitiesScopesGetResponse(EntityScope item) : base(item) { }

        public EntitiesScopesGetResponse(IEnumerable<EntityScope> items) : base(items) { }

        #endregion
    }
}
