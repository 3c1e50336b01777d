/*
 * Result of custom_fields_validate, holding EntityValidation results that wrap the same
 * CustomFieldValidateDto type the arguments use. It is built empty, from one validation or from a
 * sequence.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_validate")]
    public class CustomFieldsValidateResponse : EntityValidations<CustomFieldValidateDto>
    {
        public CustomFieldsValidateResponse() { }
        public CustomFieldsValidateResponse(EntityValidation<CustomFieldValidateDto> item) : base(item) { }
        public CustomFieldsValidateResponse(IEnumerable<EntityValidation<CustomFieldValidateDto>> items) : base(items) { }
    }
}
