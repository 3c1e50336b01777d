/*
 * Query-language view of an identifier and the item type of identifiers_query_ql replies. Unlike
 * IdentifierDto, it splits validity into valid_from and valid_to, nests subject and access group
 * QL objects, and declares code and type as nullable. Id and creation_time come from the DtoQl
 * base.
 */
using NodaTime;
using Brivimex.AccessControl;
using Brivimex.Segment.Service.Storage.AccessGroup.DtoQl;
using Brivimex.Segment.Service.Storage.Subject.DtoQl;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.DtoQl
{
	public class IdentifierDtoQl : Brivimex.Segment.Service.Storage.DtoQl.DtoQl<IdentifierDtoQl>
	{
		[JsonProperty(PropertyName = "subject")]
		public SubjectDtoQl Subject { get; set; }

		[JsonProperty(PropertyName = "code")]
		public IdentifierCode? Code { get; set; }

		[JsonProperty(PropertyName = "type")]
		public IdentifierType? Type { get; set; }

		[JsonProperty(PropertyName = "title")]
		public string Title { get; set; }

		[JsonProperty(PropertyName = "valid_from")]
		public LocalDateTime? ValidFrom { get; set; }

		[JsonProperty(PropertyName = "valid_to")]
		public LocalDateTime? ValidTo { get; set; }

		[JsonProperty(PropertyName = "identifier_access_groups")]
		public List<AccessGroupDtoQl> IdentifierAccessGroups { get; set; }

		[JsonProperty(PropertyName = "data")]
		public IdentifierData Data { get; set; }
	}
}
