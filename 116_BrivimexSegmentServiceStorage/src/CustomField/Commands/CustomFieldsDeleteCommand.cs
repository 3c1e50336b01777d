/*
 * Carries the custom_fields_delete exchange. The request is a set of string ids built on
 * EntityIDs, and the reply is a set of CustomFieldDto items built on EntityItems. The types differ
 * in element type, so callers send ids but get whole records back.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    /// <summary>
    ///     Removes objects from the database.
    /// </summary>
    [Name("custom_fields_delete")]
    public class CustomFieldsDeleteArguments : EntityIDs<string>
    {
        public CustomFieldsDeleteArguments()
        {
        }

        /// <summary>
        /// Wraps a single id. The base handles how it is stored.
        /// </summary>
        public CustomFieldsDeleteArguments(string id) : base(id)
        {
        }

        public CustomFieldsDeleteArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }


    /// <summary>
    ///     Removes objects from the database.
    /// </summary>
    [Name("custom_fields_delete")]
    public class CustomFieldsDeleteResponse : EntityItems<CustomFieldDto>
    {
        public CustomFieldsDeleteResponse()
        {
        }


        /// <summary>
        /// A single-record reply is passed to the base unchanged.
        /// </summary>
        public CustomFieldsDeleteResponse(CustomFieldDto dto) : base(dto)
        {
        }

        public CustomFieldsDeleteResponse(IEnumerable<CustomFieldDto> dtos) : base(dtos)
        {
        }
    }
}
