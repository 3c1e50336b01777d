/*
 * Argument for subject_types_query; filtering uses SubjectTypeFilter through the EntityQuery base,
 * and only a parameterless constructor exists.
 */
using Brivimex.Segment.Service.Storage.SubjectType.Filters;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_query")]
	public class SubjectTypesQueryArguments : EntityQuery<SubjectTypeFilter>
	{
		public SubjectTypesQueryArguments()
		{
		}
	}
}
