using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Brivimex.Data;
using System;
using System.ComponentModel;
using System.Json;
using System.Json.Serialization;
using JsNull = Newtonsoft.Json.Linq.JValue;

namespace Brivimex.Segment.Service.Storage.DtoQl
{
	/// <summary>
	/// Query-language projection of a data item; nullable members stay unset when not requested.
	/// </summary>
	public class DataItemDtoQl : DtoQl<DataItemDtoQl>
	{
		[JsonProperty(PropertyName = "type")]
		public TypeClass? Type { get; set; }

		[JsonProperty(PropertyName = "parent_id")]
		public string ParentID { get; set; }

		/// <summary>
		/// Flags are written through a flag converter; the value Undefined is left out of the JSON on
		/// write, and when the field is missing on read it is populated with Undefined.
		/// </summary>
		[DefaultValue(DataItemTraitType.Undefined)]
		[JsonProperty(PropertyName = "traits", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
		[JsonConverter(typeof(EnumFlagsJsonConverter<DataItemTraitType>))]
		public DataItemTraitType? Traits { get; set; }

		/// <summary>
		/// Kept as raw JSON because the shape depends on value_type.
		/// </summary>
		[JsonProperty(PropertyName = "value")]
		public virtual JToken ValueRaw { get; set; }

		[JsonProperty(PropertyName = "value_type")]
		public string ValueType { get; set; }

		/// <summary>
		/// Both localized strings start as empty instances rather than null.
		/// </summary>
		[JsonProperty(PropertyName = "type_title")]
		public LocalizedString TypeTitle { get; set; } = new LocalizedString();

		[JsonProperty(PropertyName = "title")]
		public LocalizedString Title { get; set; } = new LocalizedString();
	}
}
