/*
 * Argument of custom_fields_types_get, which selects custom field kinds by CustomFieldType values
 * rather than ids. One or many types are handed to the EntityTypes base.
 */
using System.Collections.Generic;
using Brivimex.CustomField;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_types_get")]
    public class CustomFieldsTypesGetArguments : EntityTypes<CustomFieldType>
    {
        public CustomFieldsTypesGetArguments() { }
        public CustomFieldsTypesGetArguments(CustomFieldType type) : base(type) { }
        public CustomFieldsTypesGetArguments(IEnumerable<CustomFieldType> types) : base(types) { }
    }
}
