/*
 * Shapes a subject as nested JSON, with each property mapped to a snake_case key. An active flag
 * and a title sit beside objects for type, department, photo, worktime schedule, custom field set
 * and custom field values, and beside lists of territories and identifiers. The class derives from
 * DtoQl with itself as the type argument.
 */
using Newtonsoft.Json;

using Brivimex.Segment.Service.Storage.CustomField.DtoQl;
using Brivimex.Segment.Service.Storage.Department.DtoQl;
using Brivimex.Segment.Service.Storage.DtoQl;
using Brivimex.Segment.Service.Storage.Identifier.DtoQl;
using Brivimex.Segment.Service.Storage.SubjectType.DtoQl;
using Brivimex.Segment.Service.Storage.Territory.DtoQl;
using Brivimex.Segment.Service.Storage.WorktimeSchedule.DtoQl;

using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.DtoQl
{
    public class SubjectDtoQl : Brivimex.Segment.Service.Storage.DtoQl.DtoQl<SubjectDtoQl>
    {
        /// <summary>
        /// Nullable, so a missing is_active key reads as null instead of false.
        /// </summary>
        [JsonProperty(PropertyName = "is_active")]
        public bool? IsActive { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "type")]
        public SubjectTypeDtoQl Type { get; set; }

        [JsonProperty(PropertyName = "department")]
        public DepartmentDtoQl Department { get; set; }

        /// <summary>
        /// Uses PhotoDtoQl, so the photo body travels as a string.
        /// </summary>
        [JsonProperty(PropertyName = "photo")]
        public PhotoDtoQl Photo { get; set; }

        [JsonProperty(PropertyName = "worktime_schedule")]
        public WorktimeScheduleDtoQl WorktimeSchedule { get; set; }

        /// <summary>
        /// With no initializer, a missing key leaves this list null rather than empty, and the same
        /// holds for identifiers.
        /// </summary>
        [JsonProperty(PropertyName = "owner_of_territories")]
        public List<TerritoryDtoQl> OwnerOfTerritories { get; set; }

        [JsonProperty(PropertyName = "custom_field_set")]
        public CustomFieldSetDtoQl CustomFieldSet { get; set; }

        [JsonProperty(PropertyName = "identifiers")]
        public List<IdentifierDtoQl> Identifiers { get; set; }

        [JsonProperty(PropertyName = "custom_fields")]
        public CustomFieldsValueDtoQl CustomFields { get; set; }

        public SubjectDtoQl() : base()
        {
        }
    }
}
