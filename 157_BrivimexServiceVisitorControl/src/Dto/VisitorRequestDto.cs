/*
 * Full visitor request as returned by the get, list, delete and complete responses, including its
 * visitors, host subject and department, operator and state.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NodaTime;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Segment.Service.Storage.Dto;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Segment.Service.Storage.Operator.Dto;
using Brivimex.Subject;

namespace Brivimex.Service.VisitorControl.Dto
{
	public class VisitorRequestDto
	{
		[JsonProperty(PropertyName = "id")] public string ID { get; set; }
		/// <summary>
		/// Request number, separate from the string ID that the complete response keys its changes
		/// by.
		/// </summary>
		[JsonProperty(PropertyName = "number")] public uint Number { get; set; }
		[JsonProperty(PropertyName = "title")] public string Title { get; set; }
		[JsonProperty(PropertyName = "state")] public RequestStateType State { get; set; }
		[JsonProperty(PropertyName = "created_at")] public LocalDateTime CreatedAt { get; set; }
		/// <summary>
		/// Nullable, so it can be absent, while CreatedAt, a non-nullable value, always carries a
		/// time.
		/// </summary>
		[JsonProperty(PropertyName = "activated_at")] public LocalDateTime? ActivatedAt { get; set; }
		[JsonProperty(PropertyName = "validity")] public LocalDateTimeInterval Validity { get; set; }
		[JsonProperty(PropertyName = "operator")] public OperatorDto Operator { get; set; }
		[JsonProperty(PropertyName = "visitors")] public List<VisitorDto> Visitors { get; set; }
		[JsonProperty(PropertyName = "host_subject")] public SubjectDto HostSubject { get; set; }
		[JsonProperty(PropertyName = "host_department")] public DepartmentDto HostDepartment { get; set; }
		[JsonProperty(PropertyName = "comments")] public string Comments { get; set; }
	}
}
