/*
 * Defines the territory modify command. The request is a list of modify DTOs, and the reply holds
 * changes computed from the territories after and before the modification.
 */
using JetBrains.Annotations;
using NodaTime;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoriesModify)]
    public class TerritoriesModifyArguments : EntityItems<TerritoryModifyDto>
    {
        public TerritoriesModifyArguments() { }
        public TerritoriesModifyArguments(TerritoryModifyDto item) : base(item) { }
        public TerritoriesModifyArguments(IEnumerable<TerritoryModifyDto> items) : base(items) { }
    }

    [Name(TerritoryManagerAPI.Commands.TerritoriesModify)]
    public class TerritoriesModifyResponse : EntityModifications<TerritoryDto>
    {
        public TerritoriesModifyResponse() {}
        public TerritoriesModifyResponse(IEnumerable<TerritoryDto> current, IEnumerable<TerritoryDto> old)
        {
            // The base GetChanges receives the new and old lists, with each DTO's Id as the key
            // selector. ToList runs it at once, so Changes holds a fixed list instead of a
            // deferred query.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
