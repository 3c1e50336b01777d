/*
 * Arguments for the subject antipassback reset command: string IDs, given as none, as one ID or as
 * a sequence.
 */
using Brivimex.API;
using System.Collections.Generic;

namespace Brivimex.Segment.Territories
{
	[Name(TerritoriesServiceAPI.Commands.AntipassbackSubjectsReset)]
	public class AntipassbackSubjectsResetArguments : EntityIDs<string>
	{
		public AntipassbackSubjectsResetArguments() { }
		public AntipassbackSubjectsResetArguments(string id) : base(id) { }
		public AntipassbackSubjectsResetArguments(IEnumerable<string> ids) : base(ids) { }
	}
}
