/*
 * Carries custom_fields_set_delete. The request names sets by string id through EntityIDs. The
 * reply returns CustomFieldSetDto items through EntityItems. It mirrors the field delete command,
 * but for sets.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    /// <summary>
    ///     Removes objects from the database.
    /// </summary>
    [Name("custom_fields_set_delete")]
    public class CustomFieldsSetDeleteArguments : EntityIDs<string>
    {
        public CustomFieldsSetDeleteArguments()
        {
        }

        /// <summary>
        /// A single id is forwarded to EntityIDs.
        /// </summary>
        public CustomFieldsSetDeleteArguments(string id) : base(id)
        {
        }

        public CustomFieldsSetDeleteArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }


    /// <summary>
    ///     Removes objects from the database.
    /// </summary>
    [Name("custom_fields_set_delete")]
    public class CustomFieldsSetDeleteResponse : EntityItems<CustomFieldSetDto>
    {
        public CustomFieldsSetDeleteResponse()
        {
        }


        /// <summary>
        /// A single set in the reply goes straight to the base.
        /// </summary>
        public CustomFieldsSetDeleteResponse(CustomFieldSetDto dto) : base(dto)
        {
        }

        public CustomFieldsSetDeleteResponse(IEnumerable<CustomFieldSetDto> dtos) : base(dtos)
        {
        }
    }
}
