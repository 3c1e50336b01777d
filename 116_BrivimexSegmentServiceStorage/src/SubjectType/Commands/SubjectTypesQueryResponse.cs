/*
 * Paged response for subject_types_query carrying full SubjectTypeDto items.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_query")]
	public class SubjectTypesQueryResponse : EntityPageItems<SubjectTypeDto>
	{
		public SubjectTypesQueryResponse()
		{
		}

		public SubjectTypesQueryResponse(SubjectTypeDto item) : base(item)
		{
		}

		public SubjectTypesQueryResponse(IEnumerable<SubjectTypeDto> items) : base(items)
		{
		}

		/// <summary>
		/// totalCount is passed separately and is not computed from items here, so the caller
		/// supplies it together with the Pagination that produced this page.
		/// </summary>
		public SubjectTypesQueryResponse(IEnumerable<SubjectTypeDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
		{
		}
	}
}
