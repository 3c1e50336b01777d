/*
 * Links an entity ID with separate write and read MandatorySecurityScope values, each under its
 * own JSON name.
 */
using Newtonsoft.Json;
using Brivimex.Security;

namespace Brivimex
{
	public class EntityScope
	{
		[JsonProperty(PropertyName = "id")]
		public string ID { get; set; }

		[JsonProperty(PropertyName = "scope_write")]
		public MandatorySecurityScope ScopeWrite { get; set; }

		[JsonProperty(PropertyName = "scope_read")]
		public MandatorySecurityScope ScopeRead { get; set; }
	}
}
