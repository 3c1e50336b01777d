/*
 * Carries custom_fields_set_query. The empty arguments class takes its filtering and paging from
 * EntityQuery with CustomFieldSetFilter. The reply pages CustomFieldSetSchemaDto items, which
 * include field_set_schema, unlike the plain CustomFieldSetDto.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet;
using Brivimex.Segment.Service.Storage.CustomField.Filters;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    /// <summary>
    ///     Searches custom field set records.
    /// </summary>
    [Name("custom_fields_set_query")]
    public class CustomFieldsSetQueryArguments : EntityQuery<CustomFieldSetFilter>
    {
    }


    /// <summary>
    ///     Searches custom field set records.
    /// </summary>
    [Name("custom_fields_set_query")]
    public class CustomFieldsSetQueryResponse : EntityPageItems<CustomFieldSetSchemaDto>
    {
        public CustomFieldsSetQueryResponse()
        {
        }

        public CustomFieldsSetQueryResponse(CustomFieldSetSchemaDto item) : base(item)
        {
        }

        public CustomFieldsSetQueryResponse(IEnumerable<CustomFieldSetSchemaDto> items) : base(items)
        {
        }

        /// <summary>
        /// Adds totalCount and the pagination used on top of the items, for paged replies.
        /// </summary>
        public CustomFieldsSetQueryResponse(IEnumerable<CustomFieldSetSchemaDto> items, int totalCount,
            Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
