/*
 * Arguments for identifiers_qrs_generate: IdentifierCodeGenerateQRDto items, whose code is
 * optional in JSON, held in the EntityItems base; constructors take no item, one item or a
 * sequence of items.
 */
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_qrs_generate")]
	public class IdentifiersQRsGenerateArguments : EntityItems<IdentifierCodeGenerateQRDto>
	{
		public IdentifiersQRsGenerateArguments() : base()
		{
		}

		public IdentifiersQRsGenerateArguments(IdentifierCodeGenerateQRDto item)
			: base(item)
		{
		}

		public IdentifiersQRsGenerateArguments(IEnumerable<IdentifierCodeGenerateQRDto> items)
			: base(items)
		{
		}
	}
}
