/*
 * Argument of custom_fields_validate: the CustomFieldValidateDto items to check, given empty,
 * singly or as a sequence to the EntityItems base.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_validate")]
    public class CustomFieldsValidateArguments : EntityItems<CustomFieldValidateDto>
    {
        public CustomFieldsValidateArguments() {  }
        public CustomFieldsValidateArguments(CustomFieldValidateDto item) : base(item) { }
        public CustomFieldsValidateArguments(IEnumerable<CustomFieldValidateDto> items) : base(items) { }
    }
}
