/*
 * Argument for subject_types_order_set carrying a sequence of string ids; its response returns
 * SubjectTypeDigestDto items, which include the order field.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_order_set")]
	public class SubjectTypesOrderSetArguments : EntityIDs<string>
	{
		public SubjectTypesOrderSetArguments()
		{
		}

		public SubjectTypesOrderSetArguments(string id) : base(id)
		{
		}

		public SubjectTypesOrderSetArguments(IEnumerable<string> ids) : base(ids)
		{
		}
	}
}
