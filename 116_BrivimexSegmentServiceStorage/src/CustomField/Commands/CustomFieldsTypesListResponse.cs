/*
 * Paged result of custom_fields_types_list, listing types as NameLocalizedTitle entries. Only the
 * four-argument constructor also passes a total count and the pagination used to the
 * EntityPageItems base.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_types_list")]
    public class CustomFieldsTypesListResponse : EntityPageItems<NameLocalizedTitle>
    {
        public CustomFieldsTypesListResponse() { }
        public CustomFieldsTypesListResponse(NameLocalizedTitle item) : base(item) { }
        public CustomFieldsTypesListResponse(IEnumerable<NameLocalizedTitle> items) : base(items) { }
        public CustomFieldsTypesListResponse(IEnumerable<NameLocalizedTitle> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
