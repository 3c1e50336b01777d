/*
 * Carries one or many SubjectTypeAddDto items as the payload of the subject_types_add command; the
 * paired response returns full SubjectTypeDto items under the same name.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_add")]
	public class SubjectTypesAddArguments : EntityItems<SubjectTypeAddDto>
	{
		public SubjectTypesAddArguments()
		{
		}

		public SubjectTypesAddArguments(SubjectTypeAddDto item) : base(item)
		{
		}

		public SubjectTypesAddArguments(IEnumerable<SubjectTypeAddDto> items) : base(items)
		{
		}
	}
}
