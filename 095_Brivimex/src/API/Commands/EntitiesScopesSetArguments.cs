/*
 * Carries the string entity IDs of a "scopes_set" command together with write and read
 * MandatorySecurityScope values. Each value is wrapped in OptionalValue and appears in JSON as
 * "scope_write" and "scope_read".
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Security;

namespace Brivimex.API.Commands
{
    [Name("scopes_set")]
    public class EntitiesScopesSetArguments : EntityIDs<string>
    {
        #region Constructors ([de]serialization)

        public EntitiesScopesSetArguments() { }

        public EntitiesScopesSetArguments(string id) : base(id) { }

        public EntitiesScopesSetArguments(IEnumerable<string> ids) : base(ids) { }

        #endregion

        [JsonProperty(PropertyName = "scope_write")]
        public OptionalValue<MandatorySecurityScope> ScopeWrite { get; set; }

        [JsonProperty(PropertyName = "scope_read")]
        public OptionalValue<MandatorySecurityScope> ScopeRead { get; set; }
    }
}
