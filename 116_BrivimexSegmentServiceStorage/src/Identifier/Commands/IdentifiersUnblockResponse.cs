/*
 * Reply to identifiers_unblock, returning the affected identifiers as IdentifierDto items in the
 * EntityItems base, built from no item, one item or a sequence.
 */
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_unblock")]
	public class IdentifiersUnblockResponse : EntityItems<IdentifierDto>
	{
		public IdentifiersUnblockResponse() : base()
		{
		}

		public IdentifiersUnblockResponse(IdentifierDto item)
			: base(item)
		{
		}

		public IdentifiersUnblockResponse(IEnumerable<IdentifierDto> items)
			: base(items)
		{
		}
	}
}
