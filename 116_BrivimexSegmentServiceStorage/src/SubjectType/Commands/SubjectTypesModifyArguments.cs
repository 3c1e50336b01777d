/*
 * Argument payload for subject_types_modify, carrying SubjectTypeModifyDto items, each of which
 * names a required id and wraps its other fields in OptionalValue.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_modify")]
	public class SubjectTypesModifyArguments : EntityItems<SubjectTypeModifyDto>
	{
		public SubjectTypesModifyArguments()
		{
		}

		public SubjectTypesModifyArguments(SubjectTypeModifyDto item) : base(item)
		{
		}

		public SubjectTypesModifyArguments(IEnumerable<SubjectTypeModifyDto> items) : base(items)
		{
		}
	}
}
