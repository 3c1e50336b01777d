/*
 * Reply to identifiers_get; its items are SubjectIdentifierDto, so each identifier arrives with a
 * subject digest, held in the EntityItems base.
 */
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_get")]
	public class IdentifiersGetResponse : EntityItems<SubjectIdentifierDto>
	{
		public IdentifiersGetResponse() : base()
		{
		}

		public IdentifiersGetResponse(SubjectIdentifierDto item)
			: base(item)
		{
		}

		public IdentifiersGetResponse(IEnumerable<SubjectIdentifierDto> items)
			: base(items)
		{
		}
	}
}
