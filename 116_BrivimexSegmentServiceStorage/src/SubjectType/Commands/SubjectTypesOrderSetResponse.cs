/*
 * Response for subject_types_order_set holding SubjectTypeDigestDto items, so only id, title and
 * order come back, without field sets or parameters.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_order_set")]
	public class SubjectTypesOrderSetResponse : EntityItems<SubjectTypeDigestDto>
	{
		public SubjectTypesOrderSetResponse()
		{
		}

		public SubjectTypesOrderSetResponse(SubjectTypeDigestDto item) : base(item)
		{
		}

		public SubjectTypesOrderSetResponse(IEnumerable<SubjectTypeDigestDto> items) : base(items)
		{
		}
	}
}
