/*
 * Holds a set of identifiers under "ids". The set starts empty, and the constructors replace it
 * with a HashSet so repeated IDs collapse.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityIDs<TID>
	{
		public EntityIDs() { }
		public EntityIDs(TID id)
		{
			this.IDs = new HashSet<TID> { id };
		}
		public EntityIDs(IEnumerable<TID> ids)
		{
			this.IDs = new HashSet<TID>(ids);
		}

		[JsonProperty(PropertyName = "ids")]
		public HashSet<TID> IDs { get; set; } = new HashSet<TID>();
	}
}
