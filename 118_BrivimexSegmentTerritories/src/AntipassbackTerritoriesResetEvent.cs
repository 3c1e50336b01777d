/*
 * Event payload for a territory antipassback reset, carrying TerritoryDigestDto items built empty,
 * from one digest or from a sequence of digests.
 */
using Brivimex.API;
using Brivimex.Territory;
using System.Collections.Generic;

namespace Brivimex.Segment.Territories
{
	[Name(TerritoriesServiceAPI.Events.AntipassbackTerritoriesResetEvent)]
	public class AntipassbackTerritoriesResetEvent : EntityItems<TerritoryDigestDto>
	{
		public AntipassbackTerritoriesResetEvent() { }
		public AntipassbackTerritoriesResetEvent(TerritoryDigestDto item) : base(item) { }
		public AntipassbackTerritoriesResetEvent(IEnumerable<TerritoryDigestDto> items) : base(items) { }
	}
}
