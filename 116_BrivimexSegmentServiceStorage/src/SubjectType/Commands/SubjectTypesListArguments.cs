/*
 * Argument for subject_types_list holding only a Pagination object, serialized under the JSON key
 * "pagination".
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.SubjectType.Commands
{
	[Name("subject_types_list")]
	public class SubjectTypesListArguments
	{
		/// <summary>
		/// The parameterless constructor leaves Pagination null.
		/// </summary>
		public SubjectTypesListArguments()
		{
		}

		public SubjectTypesListArguments(Pagination pagination)
		{
			Pagination = pagination;
		}

		[JsonProperty(PropertyName = "pagination")]
		public Pagination Pagination { get; set; }
	}
}
