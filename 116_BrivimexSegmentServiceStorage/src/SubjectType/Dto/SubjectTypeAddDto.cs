/*
 * Input shape for adding one subject type: Newtonsoft's JsonRequired makes deserialization fail
 * when title or field_set is missing or null, while parameters may be omitted.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet;

namespace Brivimex.Segment.Service.Storage.SubjectType.Dto
{
	public class SubjectTypeAddDto
	{
		[JsonProperty(PropertyName = "title"), JsonRequired]
		public string Title { get; set; }

		[JsonProperty(PropertyName = "parameters")]
		public JObject Parameters { get; set; }

		[JsonProperty(PropertyName = "field_set"), JsonRequired]
		public CustomFieldSetAddDto FieldSet { get; set; }
	}
}
