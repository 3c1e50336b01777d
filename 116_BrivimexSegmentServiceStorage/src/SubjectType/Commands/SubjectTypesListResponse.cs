/*
 * Paged response for subject_types_list carrying SubjectTypeDigestDto items (id, title, order)
 * instead of full records with field sets and parameters.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_list")]
	public class SubjectTypesListResponse : EntityPageItems<SubjectTypeDigestDto>
	{
		public SubjectTypesListResponse()
		{
		}

		public SubjectTypesListResponse(SubjectTypeDigestDto item) : base(item)
		{
		}

		public SubjectTypesListResponse(IEnumerable<SubjectTypeDigestDto> items) : base(items)
		{
		}

		/// <summary>
		/// totalCount is a separate argument and is not derived from items here, so the caller
		/// supplies it along with the Pagination for this page.
		/// </summary>
		public SubjectTypesListResponse(IEnumerable<SubjectTypeDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
		{
		}
	}
}
