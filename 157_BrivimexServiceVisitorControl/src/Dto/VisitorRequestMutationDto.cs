/*
 * Partial update of a visitor request. Only ID is required, and every other field is an
 * OptionalValue, so unspecified parts are left unset.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NodaTime;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Subject;

namespace Brivimex.Service.VisitorControl.Dto
{
	public class VisitorRequestMutationDto
	{
		[JsonProperty(PropertyName = "id"), JsonRequired] public string ID { get; set; }
		[JsonProperty(PropertyName = "validity")] public OptionalValue<LocalDateTimeInterval> Validity { get; set; }
		/// <summary>
		/// When set, the visitor list carries VisitorMutationDto items, which Xtensions can turn
		/// into subject add or modify DTOs.
		/// </summary>
		[JsonProperty(PropertyName = "visitors")] public OptionalValue<List<VisitorMutationDto>> Visitors { get; set; }
		[JsonProperty(PropertyName = "host_department")] public OptionalValue<DepartmentDigestDto> HostDepartment { get; set; }
		[JsonProperty(PropertyName = "host_subject")] public OptionalValue<SubjectDigestDto> HostSubject { get; set; }
		[JsonProperty(PropertyName = "comments")] public OptionalValue<string> Comments { get; set; }
	}
}
