/*
 * Carries custom_fields_modify. The request lists CustomFieldModifyDto updates through
 * EntityItems. The response is built from EntityModifications, which turns two snapshots of
 * CustomFieldDto records, current and old, into a Changes list.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    /// <summary>
    ///     Updates custom field.
    /// </summary>
    [Name("custom_fields_modify")]
    public class CustomFieldsModifyArguments : EntityItems<CustomFieldModifyDto>
    {
        public CustomFieldsModifyArguments()
        {
        }

        public CustomFieldsModifyArguments(CustomFieldModifyDto item) : base(item)
        {
        }

        public CustomFieldsModifyArguments(IEnumerable<CustomFieldModifyDto> items) : base(items)
        {
        }
    }


    /// <summary>
    ///     Updates custom field.
    /// </summary>
    [Name("custom_fields_modify")]
    public class CustomFieldsModifyResponse : EntityModifications<CustomFieldDto>
    {
        public CustomFieldsModifyResponse()
        {
        }

        /// <summary>
        /// Passes each record's Id as the key GetChanges uses to line up current against old.
        /// ToList enumerates the result at once, so Changes holds a concrete list rather than a
        /// pending query.
        /// </summary>
        public CustomFieldsModifyResponse(IEnumerable<CustomFieldDto> current, IEnumerable<CustomFieldDto> old)
        {
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
