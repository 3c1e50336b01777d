/*
 * Arguments for the territory antipassback reset command, holding string IDs that can be given as
 * none, as one or as a sequence.
 */
using Brivimex.API;
using System.Collections.Generic;

namespace Brivimex.Segment.Territories
{
	[Name(TerritoriesServiceAPI.Commands.AntipassbackTerritoriesReset)]
	public class AntipassbackTerritoriesResetArguments : EntityIDs<string>
	{
		public AntipassbackTerritoriesResetArguments() { }
		public AntipassbackTerritoriesResetArguments(string id) : base(id) { }
		public AntipassbackTerritoriesResetArguments(IEnumerable<string> ids) : base(ids) { }
	}
}
