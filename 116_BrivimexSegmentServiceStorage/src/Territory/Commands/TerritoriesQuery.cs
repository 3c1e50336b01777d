/*
 * Defines the territory query command. The request is a generic query over TerritoryFilter with
 * only a parameterless constructor, and the reply is a page of full territory DTOs.
 */
using JetBrains.Annotations;
using NodaTime;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using Brivimex.Segment.Service.Storage.Territory.Filters;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoriesQuery)]
    public class TerritoriesQueryArguments : EntityQuery<TerritoryFilter>
    {
        public TerritoriesQueryArguments() { }
    }

    [Name(TerritoryManagerAPI.Commands.TerritoriesQuery)]
    public class TerritoriesQueryResponse : EntityPageItems<TerritoryDto>
    {
        public TerritoriesQueryResponse() { }
        public TerritoriesQueryResponse(TerritoryDto item) : base(item) { }
        public TerritoriesQueryResponse(IEnumerable<TerritoryDto> items) : base(items) { }
        /// <summary>
        /// Hands the items, the total count and the pagination to the base page type.
        /// </summary>
        public TerritoriesQueryResponse(IEnumerable<TerritoryDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
