/*
 * Reply to identifiers_block, carrying the affected identifiers as IdentifierDto items in the
 * EntityItems base; constructors take no item, one item or a sequence.
 */
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_block")]
	public class IdentifiersBlockResponse : EntityItems<IdentifierDto>
	{
		public IdentifiersBlockResponse() : base()
		{
		}

		public IdentifiersBlockResponse(IdentifierDto item)
			: base(item)
		{
		}

		public IdentifiersBlockResponse(IEnumerable<IdentifierDto> items)
			: base(items)
		{
		}
	}
}
