/*
 * Response for subject_types_delete: it returns full SubjectTypeDto items rather than the string
 * ids sent in the arguments, so callers receive every field of each record.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_delete")]
	public class SubjectTypesDeleteResponse : EntityItems<SubjectTypeDto>
	{
		public SubjectTypesDeleteResponse()
		{
		}

		public SubjectTypesDeleteResponse(SubjectTypeDto dto) : base(dto)
		{
		}

		public SubjectTypesDeleteResponse(IEnumerable<SubjectTypeDto> dtos) : base(dtos)
		{
		}
	}
}
