/*
 * Defines the request and reply payloads of the custom_fields_set_add command. The arguments carry
 * one or more CustomFieldSetAddDto items, and the response carries CustomFieldSetDto items. Every
 * constructor only forwards to the EntityItems base.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_set_add")]
    public class CustomFieldsSetAddArguments : EntityItems<CustomFieldSetAddDto>
    {
        public CustomFieldsSetAddArguments()
        {
        }

        public CustomFieldsSetAddArguments(CustomFieldSetAddDto item) : base(item)
        {
        }

        public CustomFieldsSetAddArguments(IEnumerable<CustomFieldSetAddDto> items) : base(items)
        {
        }
    }


    /// <summary>
    /// This uses the same Name value as the arguments type, which pairs request and response under
    /// one command.
    /// </summary>
    [Name("custom_fields_set_add")]
    public class CustomFieldsSetAddResponse : EntityItems<CustomFieldSetDto>
    {
        public CustomFieldsSetAddResponse()
        {
        }

        public CustomFieldsSetAddResponse(CustomFieldSetDto item) : base(item)
        {
        }

        public CustomFieldsSetAddResponse(IEnumerable<CustomFieldSetDto> items) : base(items)
        {
        }
    }
}
