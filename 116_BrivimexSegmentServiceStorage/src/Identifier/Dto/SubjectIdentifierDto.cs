/*
 * Identifier record paired with a subject digest and used as the item type of the identifiers_get
 * and identifiers_query replies. It repeats every IdentifierDto property and adds subject; no
 * property is required in JSON.
 */
using NodaTime;
using Brivimex.AccessControl;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Subject;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Brivimex.Segment.Service.Storage.Identifier.Dto
{
	public class SubjectIdentifierDto
	{
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "code")]
		public IdentifierCode Code { get; set; }

		[JsonProperty(PropertyName = "type")]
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
		/// Starts as an empty SubjectDigestDto, so a reply that lacks subject still yields a
		/// non-null object; under default settings an explicit JSON null overwrites it.
		/// </summary>
		[JsonProperty(PropertyName = "subject")]
		public SubjectDigestDto Subject { get; set; } = new SubjectDigestDto();
	}
}
