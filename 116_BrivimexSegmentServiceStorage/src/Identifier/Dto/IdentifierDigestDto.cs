/*
 * Short form of an identifier and the item type of IdentifiersListResponse. Id, code and type are
 * required when reading JSON, while title may be absent.
 */
using Brivimex.AccessControl;
using System;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Dto
{
	public class IdentifierDigestDto
	{
		[JsonProperty(PropertyName = "id", Required = Required.Always)]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "title")]
		public string Title { get; set; }

		[JsonProperty(PropertyName = "code", Required = Required.Always)]
		public IdentifierCode Code { get; set; }

		[JsonProperty(PropertyName = "type", Required = Required.Always)]
		public IdentifierType Type { get; set; }
	}
}
