/*
 * Holds a set of keys under "keys". Unlike EntityIDs, the default constructor leaves the set null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityKeys<TKey>
	{
		public EntityKeys()
		{
			
		}
		public EntityKeys(TKey id)
		{
			this.Keys = new HashSet<TKey>(){ id };
		}
		public EntityKeys(IEnumerable<TKey> ids)
		{
			this.Keys = new HashSet<TKey>(ids);
		}

		[JsonProperty(PropertyName = "keys")]
		public HashSet<TKey> Keys { get; set; }
	}
}
