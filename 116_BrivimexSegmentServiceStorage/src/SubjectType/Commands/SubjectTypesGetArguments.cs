/*
 * Argument payload for subject_types_get, holding the string ids to look up, taken from one id or
 * from a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_get")]
	public class SubjectTypesGetArguments : EntityIDs<string>
	{
		public SubjectTypesGetArguments()
		{

		}

		public SubjectTypesGetArguments(string id) : base(id)
		{

		}

		public SubjectTypesGetArguments(IEnumerable<string> ids) : base(ids)
		{

		}
	}
}
