/*
 * Result of custom_fields_types_get, holding CustomFieldTypeDto entries. It is built empty, from
 * one DTO or from a sequence through the EntityItems base.
 */
using System.Collections.Generic;
using Brivimex;
using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_types_get")]
    public class CustomFieldsTypesGetResponse : EntityItems<CustomFieldTypeDto>
    {
        public CustomFieldsTypesGetResponse() { }
        public CustomFieldsTypesGetResponse(CustomFieldTypeDto dto) : base(dto) { }
        public CustomFieldsTypesGetResponse(IEnumerable<CustomFieldTypeDto> dtos) : base(dtos) { }
    }
}
