/*
 * Holds a territory's JSON configuration: apb state, people-count rules and the list of access
 * points, with rules and list both created non-null on construction.
 */
using Newtonsoft.Json;
using Brivimex.Territory;
using System.Collections.Generic;

namespace Brivimex.Segment.Territories.Configuration
{
	public class TerritoryConfiguration
	{
		[JsonProperty(PropertyName = "apb_state")]
		public ApbState ApbState { get; set; }

		/// <summary>
		/// Newtonsoft finds this by its ShouldSerialize naming convention and leaves out "rules"
		/// unless at least one of the two people-count limits would itself be written.
		/// </summary>
		public bool ShouldSerializeRules()
			=> Rules.ShouldSerializeMaxNumOfPeopleOnTerritory() ||
			   Rules.ShouldSerializeMinNumOfPeopleOnTerritory();

		[JsonProperty(PropertyName = "rules")]
		public TerritoryRestrictions Rules { get; set; } = new TerritoryRestrictions();

		[JsonProperty(PropertyName = "access_points")]
		public List<TerritoryAccessPoint> AccessPoints { get; set; } = new List<TerritoryAccessPoint>();
	}
}
