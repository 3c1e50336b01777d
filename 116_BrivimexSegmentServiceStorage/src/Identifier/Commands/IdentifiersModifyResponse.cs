/*
 * Reply to identifiers_modify, reporting changes between current and old identifier states through
 * the EntityModifications base.
 */
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_modify")]
	public class IdentifiersModifyResponse : EntityModifications<IdentifierDto>
	{
		public IdentifiersModifyResponse()
		{
		}

		public IdentifiersModifyResponse(
			IEnumerable<IdentifierDto> current,
			IEnumerable<IdentifierDto> old)
		{
			// Passes Id as the key to GetChanges and stores the result as a list in Changes.
			Changes = GetChanges(current, old, x => x.Id).ToList();
		}
	}
}
