/*
 * Query-language projection of a subject type, deriving from a generic DtoQl base with itself as
 * the type argument; it adds title, order, nested subjects, a field set schema as raw JSON and
 * parameters.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.SubjectType.DtoQl
{
	public class SubjectTypeDtoQl : Brivimex.Segment.Service.Storage.DtoQl.DtoQl<SubjectTypeDtoQl>
	{
		[JsonProperty(PropertyName = "title")]
		public string Title { get; set; }

		/// <summary>
		/// No JsonRequired here: an absent order reads as 0.
		/// </summary>
		[JsonProperty(PropertyName = "order")]
		public int Order { get; set; }

		[JsonProperty(PropertyName = "subjects")]
		public List<Subject.DtoQl.SubjectDtoQl> Subjects { get; set; }

		[JsonProperty(PropertyName = "field_set_schema")]
		public JObject FieldSetSchema { get; set; }

		[JsonProperty(PropertyName = "parameters")]
		public JObject Parameters { get; set; }
	}
}
