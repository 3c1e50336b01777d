/*
 * Defines the reply for the command that returns all territory groups. It is a list of group DTOs
 * created empty, from one group or from a sequence, and construction is left entirely to the base
 * list type.
 */
using JetBrains.Annotations;
using NodaTime;

using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;
using Brivimex.Segment.Service.Storage.Territory.Dto;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoriesGroupsGetAll)]
    public class TerritoriesGroupsGetAllResponse : EntityItems<TerritoryGroupDto>
    {
        public TerritoriesGroupsGetAllResponse() { }
        public TerritoriesGroupsGetAllResponse(TerritoryGroupDto item) : base(item) { }
        public TerritoriesGroupsGetAllResponse(IEnumerable<TerritoryGroupDto> items) : base(items) { }
    }
}
