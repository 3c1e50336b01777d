/*
 * Data for registering a new visitor request. Validity and host department are required. Visitors,
 * host subject and comments may be omitted, and unlike in the mutation DTO they are plain values
 * rather than optional wrappers.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NodaTime;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Subject;
using Brivimex.Service.VisitorControl;

namespace Brivimex.Service.VisitorControl.Dto
{
	public class VisitorRequestRegisterDto
	{
		[JsonProperty(PropertyName = "validity"), JsonRequired] public LocalDateTimeInterval Validity { get; set; }
		[JsonProperty(PropertyName = "visitors")] public List<VisitorMutationDto> Visitors { get; set; }
		[JsonProperty(PropertyName = "host_department"), JsonRequired] public DepartmentDigestDto HostDepartment { get; set; }
		[JsonProperty(PropertyName = "host_subject")] public SubjectDigestDto HostSubject { get; set; }
		[JsonProperty(PropertyName = "comments")] public string Comments { get; set; }
	}
}
