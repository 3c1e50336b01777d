/*
 * Event for reordered subject types, comparing current and old SubjectTypeDigestDto sequences
 * keyed on Id through GetChanges, so the compared items carry only id, title and order.
 */
using System.Collections.Generic;
using System.Linq;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Events
{
	[Name("subject_types_order_modified")]
	public class SubjectTypesOrderModifiedEvent : EntityModifications<SubjectTypeDigestDto>
	{
		public SubjectTypesOrderModifiedEvent()
		{
		}

		public SubjectTypesOrderModifiedEvent(IEnumerable<SubjectTypeDigestDto> current, IEnumerable<SubjectTypeDigestDto> old)
		{
			Changes = GetChanges(current, old, x => x.Id).ToList();
		}
	}
}
