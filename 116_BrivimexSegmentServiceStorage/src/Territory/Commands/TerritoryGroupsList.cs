/*
 * Defines the paged list command for territory groups, following the same shape as the territories
 * list. The request holds only pagination, and the reply is a page of group digest DTOs.
 */
using JetBrains.Annotations;
using NodaTime;
using Newtonsoft.Json;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;
using Brivimex.Segment.Service.Storage.Territory.Dto;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoryGroupsList)]
    public class TerritoryGroupsListArguments
    {     
        /// <summary>
        /// Newtonsoft.Json serializes this under the key pagination, so renaming the key changes
        /// the request format.
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }

        public TerritoryGroupsListArguments() { }
        public TerritoryGroupsListArguments(Pagination pagination)
            => Pagination = pagination;
    }

    [Name(TerritoryManagerAPI.Commands.TerritoryGroupsList)]
    public class TerritoryGroupsListResponse : EntityPageItems<TerritoryGroupDigestDto>
    {
        public TerritoryGroupsListResponse() { }
        public TerritoryGroupsListResponse(TerritoryGroupDigestDto item) : base(item) { }
        public TerritoryGroupsListResponse(IEnumerable<TerritoryGroupDigestDto> items) : base(items) { }
        /// <summary>
        /// The full form passes the total count and the pagination used to the base page type along
        /// with the items.
        /// </summary>
        public TerritoryGroupsListResponse(IEnumerable<TerritoryGroupDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
