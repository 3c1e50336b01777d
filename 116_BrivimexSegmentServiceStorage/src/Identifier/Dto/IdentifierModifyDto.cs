/*
 * Change request for one existing identifier: the required id picks the target, and every other
 * field is wrapped in OptionalValue. There is no type field, so this DTO carries no change of
 * type.
 */
using NodaTime;
using Brivimex.AccessControl;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Dto
{
	public class IdentifierModifyDto
	{
		/// <summary>
		/// JSON without id fails to deserialize.
		/// </summary>
		[JsonProperty(PropertyName = "id", Required = Required.Always)]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "code")]
		public OptionalValue<IdentifierCode> Code { get; set; }

		[JsonProperty(PropertyName = "title")]
		public OptionalValue<string> Title { get; set; }

		[JsonProperty(PropertyName = "validation_interval")]
		public OptionalValue<LocalDateTimeInterval> ValidationInterval { get; set; }

		[JsonProperty(PropertyName = "identifier_access_groups")]
		public OptionalValue<List<OrderedAccessGroupDto>> IdentifierAccessGroups { get; set; }

		[JsonProperty(PropertyName = "data")]
		public OptionalValue<IdentifierData> Data { get; set; }
	}
}
