/*
 * Arguments for identifiers_query_ql: like identifiers_query, except that the EntityQueryQl base
 * also takes a fieldSet string alongside pagination, sort and filter.
 */
using Brivimex.Segment.Service.Storage.Identifier.Filters;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_query_ql")]
	public class IdentifiersQueryQlArguments : EntityQueryQl<IdentifierFilter>
	{
		public IdentifiersQueryQlArguments() : base()
		{
		}

		public IdentifiersQueryQlArguments(Pagination pagination, Sort sort, IdentifierFilter filter, string fieldSet)
			: base(pagination, sort, filter, fieldSet)
		{
		}
	}
}
