/*
 * Pairs a required identifier with an optional title; the single-argument constructor leaves the
 * title null.
 */
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityIDTitle<TID>
	{
		public EntityIDTitle() { }

		public EntityIDTitle(TID id)
		{
			this.ID = id;
		}

		[JsonProperty(PropertyName = "id")]
		[JsonRequired]
		public TID ID { get; set; }

		[JsonProperty(PropertyName = "title")]
		public string Title { get; set; }

	}
}
