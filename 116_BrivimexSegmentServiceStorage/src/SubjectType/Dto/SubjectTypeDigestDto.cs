/*
 * Short form of a subject type with id, title and order.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.SubjectType.Dto
{
	public class SubjectTypeDigestDto
	{
		[JsonProperty(PropertyName = "id"), JsonRequired]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "title"), JsonRequired]
		public string Title { get; set; }

		/// <summary>
		/// Order is not required here, so a payload without it deserializes with Order set to 0.
		/// </summary>
		[JsonProperty(PropertyName = "order")]
		public int Order { get; set; }
	}
}
