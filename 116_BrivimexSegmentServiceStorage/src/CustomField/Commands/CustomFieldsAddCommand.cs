/*
 * Defines the payloads of the custom_fields_add command. Arguments hold CustomFieldAddDto items
 * and the response holds CustomFieldDto items. Each constructor passes nothing, one item or a
 * sequence straight to EntityItems.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_add")]
    public class CustomFieldsAddArguments : EntityItems<CustomFieldAddDto>
    {
        public CustomFieldsAddArguments()
        {
        }

        public CustomFieldsAddArguments(CustomFieldAddDto item) : base(item)
        {
        }

        public CustomFieldsAddArguments(IEnumerable<CustomFieldAddDto> items) : base(items)
        {
        }
    }


    /// <summary>
    /// This shares its Name with the arguments class, so both sides of the exchange are tagged with
    /// one command name.
    /// </summary>
    [Name("custom_fields_add")]
    public class CustomFieldsAddResponse : EntityItems<CustomFieldDto>
    {
        public CustomFieldsAddResponse()
        {
        }

        public CustomFieldsAddResponse(CustomFieldDto item) : base(item)
        {
        }

        public CustomFieldsAddResponse(IEnumerable<CustomFieldDto> items) : base(items)
        {
        }
    }
}
