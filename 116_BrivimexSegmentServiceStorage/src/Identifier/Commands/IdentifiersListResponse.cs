/*
 * Reply to identifiers_list: a page of IdentifierDigestDto items (id, title, code and type) kept
 * in the EntityPageItems base.
 */
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_list")]
	public class IdentifiersListResponse : EntityPageItems<IdentifierDigestDto>
	{
		public IdentifiersListResponse() : base()
		{
		}

		public IdentifiersListResponse(IdentifierDigestDto item)
			: base(item)
		{
		}

		public IdentifiersListResponse(IEnumerable<IdentifierDigestDto> items)
			: base(items)
		{
		}

		/// <summary>
		/// Also records the total count and the pagination that produced this page.
		/// </summary>
		public IdentifiersListResponse(IEnumerable<IdentifierDigestDto> items, int totalCount, Pagination pagination)
			: base(items, totalCount, pagination)
		{
		}
	}
}
