/*
 * Reply to identifiers_code_generate: GeneratedIdentifierKeyDto items, each holding a required
 * identifier_key, kept in the EntityItems base.
 */
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	/// <summary>
	/// Constructors build it empty, from one key or from a sequence.
	/// </summary>
	[Name("identifiers_code_generate")]
	public class IdentifiersCodeGenerateResponse : EntityItems<GeneratedIdentifierKeyDto>
	{
		public IdentifiersCodeGenerateResponse() : base()
		{
		}

		public IdentifiersCodeGenerateResponse(GeneratedIdentifierKeyDto item)
			: base(item)
		{
		}

		public IdentifiersCodeGenerateResponse(IEnumerable<GeneratedIdentifierKeyDto> items)
			: base(items)
		{
		}
	}
}
