/*
 * Request arguments for the identifiers_active_access_groups_get command; the three constructors
 * pass no id, one id or many ids to the EntityIDs base.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_active_access_groups_get")]
	public class IdentifiersActiveAccessGroupsGetArguments : EntityIDs<string>
	{
		public IdentifiersActiveAccessGroupsGetArguments() : base()
		{
		}

		public IdentifiersActiveAccessGroupsGetArguments(string id)
			: base(id)
		{
		}

		public IdentifiersActiveAccessGroupsGetArguments(IEnumerable<string> ids)
			: base(ids)
		{
		}
	}
}
