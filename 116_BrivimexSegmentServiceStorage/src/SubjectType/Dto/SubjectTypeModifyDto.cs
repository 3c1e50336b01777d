/*
 * Patch shape for one subject type: id is required to pick the record, while title, field_set and
 * parameters are each wrapped in OptionalValue.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.SubjectType.Dto
{
	public class SubjectTypeModifyDto
	{
		[JsonProperty(PropertyName = "id"), JsonRequired]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "title")]
		public OptionalValue<string> Title { get; set; }


		/// <summary>
		/// The field set uses CustomFieldSetMutationDto, not the CustomFieldSetAddDto used when
		/// creating a subject type.
		/// </summary>
		[JsonProperty(PropertyName = "field_set")]
		public OptionalValue<Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet.CustomFieldSetMutationDto> FieldSet { get; set; }

		[JsonProperty(PropertyName = "parameters")]
		public OptionalValue<JObject> Parameters { get; set; }
	}
}
