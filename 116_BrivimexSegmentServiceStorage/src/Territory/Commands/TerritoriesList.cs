/*
 * Defines the paged list command for territories. The request carries only a pagination value, and
 * the reply is a page of territory digest DTOs.
 */
using JetBrains.Annotations;
using NodaTime;
using Newtonsoft.Json;
using Brivimex.Territory;

using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoriesList)]
    public class TerritoriesListArguments
    {
        /// <summary>
        /// Newtonsoft.Json serializes this under the key pagination, so that name is part of the
        /// wire format.
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }

        public TerritoriesListArguments() { }
        public TerritoriesListArguments(Pagination pagination) =>
            Pagination = pagination;
    }

    [Name(TerritoryManagerAPI.Commands.TerritoriesList)]
    public class TerritoriesListResponse : EntityPageItems<TerritoryDigestDto>
    {
        public TerritoriesListResponse() { }
        public TerritoriesListResponse(TerritoryDigestDto item) : base(item) { }
        public TerritoriesListResponse(IEnumerable<TerritoryDigestDto> items) : base(items) { }
        /// <summary>
        /// The full form passes the total count and the pagination used to the base page type,
        /// together with the items.
        /// </summary>
        public TerritoriesListResponse(IEnumerable<TerritoryDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
