/*
 * Event named subject_types_deleted carrying full SubjectTypeDto items, matching the item type of
 * the subject_types_delete response.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Events
{
	[Name("subject_types_deleted")]
	public class SubjectTypesDeletedEvent : EntityItems<SubjectTypeDto>
	{
		public SubjectTypesDeletedEvent() { }

		public SubjectTypesDeletedEvent(SubjectTypeDto item) : base(item) { }

		public SubjectTypesDeletedEvent(IEnumerable<SubjectTypeDto> items) : base(items) { }
	}
}
