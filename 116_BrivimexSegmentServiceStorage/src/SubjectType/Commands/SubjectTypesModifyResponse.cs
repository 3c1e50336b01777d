/*
 * Response for subject_types_modify, built from the current and the old SubjectTypeDto sequences.
 */
using System.Collections.Generic;
using System.Linq;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_modify")]
	public class SubjectTypesModifyResponse : EntityModifications<SubjectTypeDto>
	{
		public SubjectTypesModifyResponse()
		{
		}

		public SubjectTypesModifyResponse(IEnumerable<SubjectTypeDto> current, IEnumerable<SubjectTypeDto> old)
		{
			// Id is the key selector passed to GetChanges; ToList materializes the result, so
			// Changes holds a list rather than a deferred query.
			Changes = GetChanges(current, old, x=> x.Id).ToList();
		}
	}
}
