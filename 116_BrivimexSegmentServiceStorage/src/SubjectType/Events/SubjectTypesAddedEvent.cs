/*
 * Event named subject_types_added that carries full SubjectTypeDto items, the same item type the
 * subject_types_add response returns.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Events
{
	[Name("subject_types_added")]
	public class SubjectTypesAddedEvent : EntityItems<SubjectTypeDto>
	{
		public SubjectTypesAddedEvent() { }

		public SubjectTypesAddedEvent(SubjectTypeDto item) : base(item) { }

		public SubjectTypesAddedEvent(IEnumerable<SubjectTypeDto> items) : base(items) { }
	}
}
