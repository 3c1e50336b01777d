/*
 * Event for modified subject types, computing Changes the same way as SubjectTypesModifyResponse:
 * GetChanges keyed on Id, with ToList materializing the result.
 */
using System.Collections.Generic;
using System.Linq;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Events
{
	[Name("subject_types_modified")]
	public class SubjectTypesModifiedEvent : EntityModifications<SubjectTypeDto>
	{
		public SubjectTypesModifiedEvent()
		{
		}

		public SubjectTypesModifiedEvent(IEnumerable<SubjectTypeDto> current, IEnumerable<SubjectTypeDto> old)
		{
			Changes = GetChanges(current, old, x=> x.Id).ToList();
		}
	}
}
