/*
 * Arguments for identifiers_list, carrying only a pagination object serialized as pagination.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_list")]
	public class IdentifiersListArguments
	{
		/// <summary>
		/// Leaves Pagination null until it is set.
		/// </summary>
		public IdentifiersListArguments()
		{
		}

		public IdentifiersListArguments(Pagination pagination)
		{
			Pagination = pagination;
		}

		[JsonProperty(PropertyName = "pagination")]
		public Pagination Pagination { get; set; }
	}
}
