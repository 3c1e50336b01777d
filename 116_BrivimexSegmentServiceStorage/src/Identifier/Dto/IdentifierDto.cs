/*
 * Full identifier record without subject data. It is returned by the block, unblock and modify
 * replies and carried by the unblocked event; no property is marked required, so any of them may
 * be missing from JSON.
 */
using NodaTime;
using Brivimex.AccessControl;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Dto
{
	public class IdentifierDto
	{
		/// <summary>
		/// The key that IdentifiersModifyResponse uses to pair current and old records.
		/// </summary>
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
	}
}
