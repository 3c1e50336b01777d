/*
 * Paged response for subject_types_query_ql whose items are SubjectTypeDtoQl objects, which can
 * include nested subjects and a field set schema, unlike the plain query response.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_query_ql")]
	public class SubjectTypesQueryQlResponse : EntityPageItems<DtoQl.SubjectTypeDtoQl>
	{
		public SubjectTypesQueryQlResponse()
		{
		}

		public SubjectTypesQueryQlResponse(DtoQl.SubjectTypeDtoQl item) : base(item)
		{
		}

		public SubjectTypesQueryQlResponse(IEnumerable<DtoQl.SubjectTypeDtoQl> items) : base(items)
		{
		}

		/// <summary>
		/// Forwards items, totalCount and pagination to EntityPageItems.
		/// </summary>
		public SubjectTypesQueryQlResponse(IEnumerable<DtoQl.SubjectTypeDtoQl> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
		{
		}
	}
}
