/*
 * Per-subject state within a territory: the antipassback state, full name and territory ID are
 * optional, while Json.NET rejects a missing or null id.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Territories.States
{
	public class SubjectState
	{
		[JsonProperty(PropertyName = "apb_state")]
		public ApbState ApbState { get; set; }

		[JsonProperty(PropertyName = "full_name")]
		public string FullName { get; set; }

		[JsonProperty(PropertyName = "id")]
		[JsonRequired]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "territory_id")]
		public string TerritoryId { get; set; }
	}
}
