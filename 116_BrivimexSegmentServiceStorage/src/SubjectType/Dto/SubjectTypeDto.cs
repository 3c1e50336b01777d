/*
 * Full subject type record; implementing IHasId exposes Id, which the modify response and the
 * modified event pass as the key to GetChanges.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.SubjectType.Dto
{
	public class SubjectTypeDto : IHasId
	{
		[JsonProperty(PropertyName = "id"), JsonRequired]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "title"), JsonRequired]
		public string Title { get; set; }

		/// <summary>
		/// Unlike the digest form, order is JsonRequired here, so a missing order fails
		/// deserialization instead of defaulting to 0.
		/// </summary>
		[JsonProperty(PropertyName = "order"), JsonRequired]
		public int Order { get; set; }

		[JsonProperty(PropertyName = "field_set"), JsonRequired]
		public CustomField.Dto.CustomFieldSet.CustomFieldSetDto FieldSet { get; set; }

		[JsonProperty(PropertyName = "parameters")]
		public JObject Parameters { get; set; }
	}
}
