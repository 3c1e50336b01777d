/*
 * Arguments for identifiers_modify: IdentifierModifyDto items in the EntityItems base, each naming
 * one identifier id and its field changes.
 */
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_modify")]
	public class IdentifiersModifyArguments : EntityItems<IdentifierModifyDto>
	{
		public IdentifiersModifyArguments() : base()
		{
		}

		public IdentifiersModifyArguments(IdentifierModifyDto item)
			: base(item)
		{
		}

		public IdentifiersModifyArguments(IEnumerable<IdentifierModifyDto> items)
			: base(items)
		{
		}
	}
}
