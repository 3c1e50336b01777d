/*
 * Reply to identifiers_qrs_generate: IdentifierGeneratedQRDto items, each with a required key and
 * qr string, in the EntityItems base; it shares its command name with
 * IdentifiersQRsGenerateArguments.
 */
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_qrs_generate")]
	public class IdentifiersQRGenerateResponse : EntityItems<IdentifierGeneratedQRDto>
	{
		public IdentifiersQRGenerateResponse() : base()
		{
		}

		public IdentifiersQRGenerateResponse(IdentifierGeneratedQRDto item)
			: base(item)
		{
		}

		public IdentifiersQRGenerateResponse(IEnumerable<IdentifierGeneratedQRDto> items)
			: base(items)
		{
		}
	}
}
