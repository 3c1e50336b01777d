/*
 * Arguments for identifiers_pins_generate: IdentifierCodeDto items, each with a required code,
 * held in the EntityItems base; constructors accept no item, one item or a sequence of items. The
 * reply is IdentifiersPinsGenerateResponse.
 */
using Brivimex.AccessControl;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_pins_generate")]
	public class IdentifiersPinsGenerateArguments : EntityItems<IdentifierCodeDto>
	{
		public IdentifiersPinsGenerateArguments() : base()
		{
		}

		public IdentifiersPinsGenerateArguments(IdentifierCodeDto item)
			: base(item)
		{
		}

		public IdentifiersPinsGenerateArguments(IEnumerable<IdentifierCodeDto> items)
			: base(items)
		{
		}
	}
}
