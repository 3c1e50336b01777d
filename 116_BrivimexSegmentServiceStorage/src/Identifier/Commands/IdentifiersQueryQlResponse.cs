/*
 * Reply to identifiers_query_ql: a page of IdentifierDtoQl items held in the EntityPageItems base.
 */
using Brivimex.Segment.Service.Storage.Identifier.DtoQl;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_query_ql")]
	public class IdentifiersQueryQlResponse : EntityPageItems<IdentifierDtoQl>
	{
		public IdentifiersQueryQlResponse() : base()
		{
		}

		public IdentifiersQueryQlResponse(IdentifierDtoQl item)
			: base(item)
		{
		}

		public IdentifiersQueryQlResponse(IEnumerable<IdentifierDtoQl> items)
			: base(items)
		{
		}

		/// <summary>
		/// The full form records the total count and the pagination that was used, beside the items
		/// of this page.
		/// </summary>
		public IdentifiersQueryQlResponse(IEnumerable<IdentifierDtoQl> items, int totalCount, Pagination pagination)
			: base(items, totalCount, pagination)
		{
		}
	}
}
