/*
 * Visitor as held on a request: the subject fields from SubjectDto plus the request's ID and
 * free-form info.
 */
using Newtonsoft.Json;
using NodaTime;
using Brivimex.Service.FileManager.Dto;
using Brivimex.Segment.Service.Storage.Dto;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Newtonsoft.Json.Linq;
using Brivimex.Segment.Service.Storage.CustomField.Dto;
using Brivimex.Subject;
using Brivimex.Service.VisitorControl;

namespace Brivimex.Service.VisitorControl.Dto
{
	public class VisitorDto : SubjectDto
	{
		[JsonProperty(PropertyName = "visitor_request_id")] public string VisitorRequestID { get; set; }
		/// <summary>
		/// Info is raw JSON kept as a JToken, so any shape passes through without a schema.
		/// </summary>
		[JsonProperty(PropertyName = "info")] public JToken Info { get; set; }
	}
}
