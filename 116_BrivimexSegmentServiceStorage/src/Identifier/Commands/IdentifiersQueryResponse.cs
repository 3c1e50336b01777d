/*
 * Reply to identifiers_query: a page of SubjectIdentifierDto items, each with its subject digest,
 * held in the EntityPageItems base.
 */
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_query")]
	public class IdentifiersQueryResponse : EntityPageItems<SubjectIdentifierDto>
	{
		public IdentifiersQueryResponse() : base()
		{
		}

		public IdentifiersQueryResponse(SubjectIdentifierDto item)
			: base(item)
		{
		}

		public IdentifiersQueryResponse(IEnumerable<SubjectIdentifierDto> items)
			: base(items)
		{
		}

		/// <summary>
		/// Also stores the total count and the pagination that selected this page.
		/// </summary>
		public IdentifiersQueryResponse(IEnumerable<SubjectIdentifierDto> items, int totalCount, Pagination pagination)
			: base(items, totalCount, pagination)
		{
		}
	}
}
