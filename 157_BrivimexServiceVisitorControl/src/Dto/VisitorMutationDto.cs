/*
 * Incoming visitor data for registering or modifying a request. Most fields are OptionalValue
 * wrappers, so an absent field can be told apart from one set to a value, and the extension
 * methods use this to decide what to copy.
 */
using System;
using System.Collections.Generic;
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
	public class VisitorMutationDto
	{
		[JsonProperty(PropertyName = "id")] public string Id { get; set; }
		/// <summary>
		/// Required in the JSON even though it is wrapped; ToSubjectAddDto still reads it with a
		/// null fallback.
		/// </summary>
		[JsonProperty(PropertyName = "type"), JsonRequired]  public OptionalValue<EntityID<string>> Type { get; set; }
		/// <summary>
		/// A plain list rather than an optional wrapper, so it is handed to the add and modify DTOs
		/// as is, including null.
		/// </summary>
		[JsonProperty(PropertyName = "identifiers")] public List<IdentifierDto> Identifiers { get; set; }
		[JsonProperty(PropertyName = "title")] public OptionalValue<string> Title { get; set; }
		[JsonProperty(PropertyName = "data")] public OptionalValue<JToken> Data { get; set; }
		[JsonProperty(PropertyName = "is_active")] public OptionalValue<bool> IsActive { get; set; }
		[JsonProperty(PropertyName = "photo")] public OptionalValue<PhotoDto> Photo { get; set; }
		[JsonProperty(PropertyName = "department")] public OptionalValue<DepartmentDigestDto> Department { get; set; }
		[JsonProperty(PropertyName = "access_groups")] public OptionalValue<List<OrderedAccessGroupDto>> AccessGroups { get; set; }
		[JsonProperty(PropertyName = "worktime_schedule")] public OptionalValue<WorktimeScheduleDigestDto> WorktimeSchedule { get; set; }
		[JsonProperty(PropertyName = "owner_of_territories")] public OptionalValue<List<Brivimex.Territory.TerritoryDigestDto>> OwnerOfTerritories { get; set; }
		[JsonProperty(PropertyName = "custom_fields")] public OptionalValue<CustomFieldsValueMutationDto> CustomFields { get; set; }
		/// <summary>
		/// Not wrapped either. Only ToVisitorDto copies it, while the subject add and modify
		/// conversions drop it.
		/// </summary>
		[JsonProperty(PropertyName = "info")] public JToken Info { get; set; }
	}
}
