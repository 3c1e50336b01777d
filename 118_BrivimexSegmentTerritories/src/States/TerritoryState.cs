/*
 * Territory state returned by the state query, holding the per-subject states serialized under
 * "subjects".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Territories.States
{
	[Name(TerritoryAPI.States.State)]
	public class TerritoryState
	{
		[JsonProperty(PropertyName = "subjects")]
		public List<SubjectState> SubjectState { get; set; }
	}
}
