/*
 * Defines custom_fields_get: the request holds string ids via EntityIDs, and the reply holds the
 * matching CustomFieldDto items via EntityItems. The constructors only forward to those bases.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_get")]
    public class CustomFieldsGetArguments : EntityIDs<string>
    {
        public CustomFieldsGetArguments()
        {
        }

        public CustomFieldsGetArguments(string id) : base(id)
        {
        }

        public CustomFieldsGetArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }


    /// <summary>
    /// This is tagged with the same Name as the request so the two form one command.
    /// </summary>
    [Name("custom_fields_get")]
    public class CustomFieldsGetResponse : EntityItems<CustomFieldDto>
    {
        public CustomFieldsGetResponse()
        {
        }

        public CustomFieldsGetResponse(CustomFieldDto item) : base(item)
        {
        }

        public CustomFieldsGetResponse(IEnumerable<CustomFieldDto> items) : base(items)
        {
        }
    }
}
