/*
 * Arguments for identifiers_query: pagination, sort and an IdentifierFilter, all handed to the
 * EntityQuery base; the reply is IdentifiersQueryResponse.
 */
using Brivimex.Segment.Service.Storage.Identifier.Filters;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_query")]
	public class IdentifiersQueryArguments : EntityQuery<IdentifierFilter>
	{
		public IdentifiersQueryArguments() : base()
		{
		}

		public IdentifiersQueryArguments(Pagination pagination, Sort sort, IdentifierFilter filter)
			: base(pagination, sort, filter)
		{
		}
	}
}
