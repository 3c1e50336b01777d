/*
 * Carries custom_fields_set_modify. The request holds CustomFieldSetMutationDto items, whose
 * groups and items use mutation shapes. The response takes the sets before and after the change
 * and keeps their differences in the Changes list of EntityModifications.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    /// <summary>
    ///     Updates custom field set.
    /// </summary>
    [Name("custom_fields_set_modify")]
    public class CustomFieldsSetModifyArguments : EntityItems<CustomFieldSetMutationDto>
    {
        public CustomFieldsSetModifyArguments()
        {
        }

        public CustomFieldsSetModifyArguments(CustomFieldSetMutationDto item) : base(item)
        {
        }

        public CustomFieldsSetModifyArguments(IEnumerable<CustomFieldSetMutationDto> items) : base(items)
        {
        }
    }


    /// <summary>
    ///     Updates custom field set.
    /// </summary>
    [Name("custom_fields_set_modify")]
    public class CustomFieldsSetModifyResponse : EntityModifications<CustomFieldSetDto>
    {
        public CustomFieldsSetModifyResponse()
        {
        }

        /// <summary>
        /// Id is the key that matches each current set with its old version in GetChanges. ToList
        /// runs the comparison here, so Changes is filled when the constructor returns.
        /// </summary>
        public CustomFieldsSetModifyResponse(IEnumerable<CustomFieldSetDto> current, IEnumerable<CustomFieldSetDto> old)
        {
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
