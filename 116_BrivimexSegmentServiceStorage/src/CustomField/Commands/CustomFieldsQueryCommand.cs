/*
 * Carries custom_fields_query. The arguments class adds nothing, so every filter and paging member
 * comes from EntityQuery bound to CustomFieldFilter. The response returns full CustomFieldDto
 * records through EntityPageItems.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.CustomField.Dto;
using Brivimex.Segment.Service.Storage.CustomField.Filters;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    /// <summary>
    ///     Searches custom field records.
    /// </summary>
    [Name("custom_fields_query")]
    public class CustomFieldsQueryArguments : EntityQuery<CustomFieldFilter>
    {
    }


    /// <summary>
    ///     Searches custom field records.
    /// </summary>
    [Name("custom_fields_query")]
    public class CustomFieldsQueryResponse : EntityPageItems<CustomFieldDto>
    {
        public CustomFieldsQueryResponse()
        {
        }

        public CustomFieldsQueryResponse(CustomFieldDto item) : base(item)
        {
        }

        public CustomFieldsQueryResponse(IEnumerable<CustomFieldDto> items) : base(items)
        {
        }

        /// <summary>
        /// This form also reports totalCount and the pagination used, so a client can page through
        /// the rest.
        /// </summary>
        public CustomFieldsQueryResponse(IEnumerable<CustomFieldDto> items, int totalCount, Pagination pagination) :
            base(items, totalCount, pagination)
        {
        }
    }
}
