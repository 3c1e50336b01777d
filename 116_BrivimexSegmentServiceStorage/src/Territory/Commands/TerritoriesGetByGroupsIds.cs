/*
 * Defines the request and reply for fetching territories by group ids. The request is a list of
 * string ids and the reply is a list of territory DTOs. Both carry the same command name.
 */
using JetBrains.Annotations;
using NodaTime;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoriesGetByGroupsIds)]
    public class TerritoriesGetByGroupsIdsArguments : EntityIDs<string>
    {
        /// <summary>
        /// The three constructors each forward to the base: empty, a single id, or a sequence of
        /// ids.
        /// </summary>
        public TerritoriesGetByGroupsIdsArguments() { }
        public TerritoriesGetByGroupsIdsArguments(string id) : base(id) { }
        public TerritoriesGetByGroupsIdsArguments(IEnumerable<string> ids) : base(ids) { }
    }

    [Name(TerritoryManagerAPI.Commands.TerritoriesGetByGroupsIds)]
    public class TerritoriesGetByGroupsIdsResponse : EntityItems<TerritoryDto>
    {
        public TerritoriesGetByGroupsIdsResponse() { }
        public TerritoriesGetByGroupsIdsResponse(TerritoryDto item) : base(item) { }
        public TerritoriesGetByGroupsIdsResponse(IEnumerable<TerritoryDto> items) : base(items) { }
    }
}
