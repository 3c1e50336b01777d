/*
 * Response for subject_types_get, wrapping SubjectTypeDto items under the same Name value as
 * SubjectTypesGetArguments, built from one item or from many.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_get")]
	public class SubjectTypesGetResponse : EntityItems<SubjectTypeDto>
	{
		public SubjectTypesGetResponse()
		{
		}

		public SubjectTypesGetResponse(SubjectTypeDto item) : base(item)
		{
		}

		public SubjectTypesGetResponse(IEnumerable<SubjectTypeDto> items) : base(items)
		{
		}
	}
}
