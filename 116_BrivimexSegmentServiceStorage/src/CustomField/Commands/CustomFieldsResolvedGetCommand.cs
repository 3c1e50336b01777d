/*
 * Defines custom_fields_resolved_get: string ids go in through EntityIDs, and resolved custom
 * field records come back through EntityItems. Only the element type of the reply differs from
 * custom_fields_get.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_resolved_get")]
    public class CustomFieldsResolvedGetArguments : EntityIDs<string>
    {
        public CustomFieldsResolvedGetArguments()
        {
        }

        public CustomFieldsResolvedGetArguments(string id) : base(id)
        {
        }

        public CustomFieldsResolvedGetArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }


    /// <summary>
    /// Dto.Resolved is resolved relative to the enclosing namespace. The item type therefore comes
    /// from CustomField.Dto.Resolved, not from the CustomFieldSet.Resolved DTOs.
    /// </summary>
    [Name("custom_fields_resolved_get")]
    public class CustomFieldsResolvedGetResponse : EntityItems<Dto.Resolved.CustomFieldResolvedDto>
    {
        public CustomFieldsResolvedGetResponse()
        {
        }

        public CustomFieldsResolvedGetResponse(Dto.Resolved.CustomFieldResolvedDto item) : base(item)
        {
        }

        public CustomFieldsResolvedGetResponse(IEnumerable<Dto.Resolved.CustomFieldResolvedDto> items) : base(items)
        {
        }
    }
}
