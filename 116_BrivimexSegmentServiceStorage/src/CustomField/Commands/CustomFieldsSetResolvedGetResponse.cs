/*
 * Result of custom_fields_set_resolved_get: a collection of CustomFieldSetResolvedDto items from
 * the Resolved namespace. It is built empty, from one item or from a sequence via the EntityItems
 * base.
 */
using System.Collections.Generic;
using Brivimex;
using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet.Resolved;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_set_resolved_get")]
    public class CustomFieldsSetResolvedGetResponse : EntityItems<CustomFieldSetResolvedDto>
    {
        public CustomFieldsSetResolvedGetResponse() { }
        public CustomFieldsSetResolvedGetResponse(CustomFieldSetResolvedDto item) : base(item) { }
        public CustomFieldsSetResolvedGetResponse(IEnumerable<CustomFieldSetResolvedDto> items) : base(items) { }
    }
}
