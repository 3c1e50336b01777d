/*
 * Defines the QL variant of the territory query. The request adds a field set string to
 * pagination, sort and filter. The reply is a page of TerritoryDtoQl items rather than the plain
 * territory DTO.
 */
using JetBrains.Annotations;
using NodaTime;
using Brivimex.Segment.Service.Storage.Territory.DtoQl;
using Brivimex.Segment.Service.Storage.Territory.Filters;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoriesQueryQl)]
    public class TerritoriesQueryQlArguments : EntityQueryQl<TerritoryFilter>
    {
        public TerritoriesQueryQlArguments() { }
        /// <summary>
        /// All four values go straight to the base query type in this order. The field set is
        /// passed as a plain string.
        /// </summary>
        public TerritoriesQueryQlArguments(Pagination pagination, Sort sort, TerritoryFilter filter, string fieldSet) : base(pagination, sort, filter, fieldSet) { }
    }

    [Name(TerritoryManagerAPI.Commands.TerritoriesQueryQl)]
    public class TerritoriesQueryQlResponse : EntityPageItems<TerritoryDtoQl>
    {
        public TerritoriesQueryQlResponse() { }
        public TerritoriesQueryQlResponse(TerritoryDtoQl item) : base(item) { }
        public TerritoriesQueryQlResponse(IEnumerable<TerritoryDtoQl> items) : base(items) { }
        /// <summary>
        /// Like the plain query reply, the paged form passes the total count and pagination to the
        /// base page type.
        /// </summary>
        public TerritoriesQueryQlResponse(IEnumerable<TerritoryDtoQl> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
