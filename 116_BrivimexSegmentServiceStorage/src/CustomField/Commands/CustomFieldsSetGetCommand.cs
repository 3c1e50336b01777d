/*
 * Defines custom_fields_set_get: ids go in, and CustomFieldSetSchemaDto items come back. Those
 * items also carry field_set_schema and are written through CustomFieldSetJsonConverter.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_set_get")]
    public class CustomFieldsSetGetArguments : EntityIDs<string>
    {
        public CustomFieldsSetGetArguments()
        {
        }

        public CustomFieldsSetGetArguments(string id) : base(id)
        {
        }

        public CustomFieldsSetGetArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }


    /// <summary>
    /// This shares its Name with the arguments so the pair resolves to one command.
    /// </summary>
    [Name("custom_fields_set_get")]
    public class CustomFieldsSetGetResponse : EntityItems<CustomFieldSetSchemaDto>
    {
        public CustomFieldsSetGetResponse()
        {
        }

        public CustomFieldsSetGetResponse(CustomFieldSetSchemaDto item) : base(item)
        {
        }

        public CustomFieldsSetGetResponse(IEnumerable<CustomFieldSetSchemaDto> items) : base(items)
        {
        }
    }
}
