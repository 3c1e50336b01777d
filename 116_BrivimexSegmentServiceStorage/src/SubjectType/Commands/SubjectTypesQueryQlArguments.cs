/*
 * Argument for subject_types_query_ql; the full constructor forwards pagination, sort, a
 * SubjectTypeFilter and a fieldSet string unchanged to the EntityQueryQl base.
 */
using Brivimex.Segment.Service.Storage.SubjectType.Filters;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_query_ql")]
	public class SubjectTypesQueryQlArguments : EntityQueryQl<SubjectTypeFilter>
	{
		public SubjectTypesQueryQlArguments()
		{
		}

		public SubjectTypesQueryQlArguments(Pagination pagination, Sort sort, SubjectTypeFilter filter, string fieldSet) : base(pagination, sort, filter, fieldSet)
		{
		}
	}
}
