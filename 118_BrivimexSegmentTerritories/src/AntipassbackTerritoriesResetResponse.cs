/*
 * Reply to the territory antipassback reset command, carrying TerritoryDigestDto items and named
 * after that command, as its arguments class is too.
 */
using Brivimex.API;
using Brivimex.Territory;
using System.Collections.Generic;

namespace Brivimex.Segment.Territories
{
	[Name(TerritoriesServiceAPI.Commands.AntipassbackTerritoriesReset)]
	public class AntipassbackTerritoriesResetResponse : EntityItems<TerritoryDigestDto>
	{
		public AntipassbackTerritoriesResetResponse() { }
		public AntipassbackTerritoriesResetResponse(TerritoryDigestDto item) : base(item) { }
		public AntipassbackTerritoriesResetResponse(IEnumerable<TerritoryDigestDto> items) : base(items) { }
	}
}
