/*
 * Input for creating an identifier. Only type is required in JSON; code, title, validation
 * interval, ordered access groups, data and subject may all be absent.
 */
using NodaTime;
using Brivimex.AccessControl;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Brivimex.Subject;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Dto
{
	public class IdentifierAddDto
	{
		[JsonProperty(PropertyName = "code")]
		public IdentifierCode Code { get; set; }

		[JsonProperty(PropertyName = "type", Required = Required.Always)]
		public IdentifierType Type { get; set; }

		[JsonProperty(PropertyName = "title")]
		public string Title { get; set; }

		[JsonProperty(PropertyName = "validation_interval")]
		public LocalDateTimeInterval ValidationInterval { get; set; }

		[JsonProperty(PropertyName = "identifier_access_groups")]
		public List<OrderedAccessGroupDto> IdentifierAccessGroups { get; set; }

		[JsonProperty(PropertyName = "data")]
		public IdentifierData Data { get; set; }

		/// <summary>
		/// Starts as an empty SubjectDigestDto, so Subject is non-null when the JSON omits it;
		/// under default serializer settings an explicit JSON null still sets it to null.
		/// </summary>
		[JsonProperty(PropertyName = "subject")]
		public SubjectDigestDto Subject { get; set; } = new SubjectDigestDto();
	}
}
