/*
 * Carries custom_fields_list. Unlike most commands here, the arguments class has no base and holds
 * only an optional Pagination. The response pages CustomFieldDigestDto items through
 * EntityPageItems, so a list reply uses the digest shape rather than full CustomFieldDto records.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.CustomField.Dto;


namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    /// <summary>
    ///     Return objects from the database.
    /// </summary>
    [Name("custom_fields_list")]
    public class CustomFieldsListArguments
    {
        public CustomFieldsListArguments()
        {
        }

        /// <summary>
        /// This chains to the parameterless constructor first, then stores the requested page.
        /// </summary>
        public CustomFieldsListArguments(Pagination pagination) : this()
        {
            Pagination = pagination;
        }


        /// <summary>
        /// The value is nullable: the parameterless constructor leaves it null, and a request
        /// without a "pagination" key deserializes to null too.
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination? Pagination { get; set; }
    }


    /// <summary>
    ///     Return objects from the database.
    /// </summary>
    [Name("custom_fields_list")]
    public class CustomFieldsListResponse : EntityPageItems<CustomFieldDigestDto>
    {
        public CustomFieldsListResponse()
        {
        }

        public CustomFieldsListResponse(CustomFieldDigestDto item) : base(item)
        {
        }

        public CustomFieldsListResponse(IEnumerable<CustomFieldDigestDto> items) : base(items)
        {
        }

        /// <summary>
        /// Hands the items, the totalCount value and the pagination they were cut with to the paged
        /// base.
        /// </summary>
        public CustomFieldsListResponse(IEnumerable<CustomFieldDigestDto> items, int totalCount, Pagination pagination) :
            base(items, totalCount, pagination)
        {
        }
    }
}
