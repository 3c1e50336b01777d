/*
 * Response payload for subject_types_add, holding SubjectTypeDto items; it reuses the Name value
 * of SubjectTypesAddArguments, so argument and response share one identifier.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_add")]
	public class SubjectTypesAddResponse : EntityItems<SubjectTypeDto>
	{
		public SubjectTypesAddResponse()
		{
		}

		public SubjectTypesAddResponse(SubjectTypeDto item) : base(item)
		{
		}

		public SubjectTypesAddResponse(IEnumerable<SubjectTypeDto> items) : base(items)
		{
		}
	}
}
