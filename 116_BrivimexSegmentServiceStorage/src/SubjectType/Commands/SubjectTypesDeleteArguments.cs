/*
 * Argument payload for subject_types_delete that carries string ids only, built from a single id
 * or from a sequence of them.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_delete")]
	public class SubjectTypesDeleteArguments : EntityIDs<string>
	{
		public SubjectTypesDeleteArguments()
		{
		}

		public SubjectTypesDeleteArguments(string id) : base(id)
		{
		}

		public SubjectTypesDeleteArguments(IEnumerable<string> ids) : base(ids)
		{
		}
	}
}
