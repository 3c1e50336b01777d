/*
 * Reply to identifiers_pins_generate: IdentifierGeneratedPinDto items, each pairing a required
 * identifier key with a required pin string, held in the EntityItems base.
 */
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_pins_generate")]
	public class IdentifiersPinsGenerateResponse : EntityItems<IdentifierGeneratedPinDto>
	{
		public IdentifiersPinsGenerateResponse() : base()
		{
		}

		public IdentifiersPinsGenerateResponse(IdentifierGeneratedPinDto item)
			: base(item)
		{
		}

		public IdentifiersPinsGenerateResponse(IEnumerable<IdentifierGeneratedPinDto> items)
			: base(items)
		{
		}
	}
}
