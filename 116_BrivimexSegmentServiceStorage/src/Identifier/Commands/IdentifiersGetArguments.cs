/*
 * Arguments for identifiers_get: the identifier ids to fetch, stored by the EntityIDs base from no
 * id, one id or many ids.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_get")]
	public class IdentifiersGetArguments : EntityIDs<string>
	{
		public IdentifiersGetArguments() : base()
		{
		}

		public IdentifiersGetArguments(string id)
			: base(id)
		{
		}

		public IdentifiersGetArguments(IEnumerable<string> ids)
			: base(ids)
		{
		}
	}
}
