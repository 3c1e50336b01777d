/*
 * Wraps one identifier of any type under the required JSON property "id".
 */
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityID<TID>
	{
		public EntityID()
		{
			
		}
		public EntityID(TID id)
		{
			this.ID = id;
		}

		[JsonProperty(PropertyName = "id")]
		[JsonRequired]
		public TID ID { get; set; }
	}
}
