/*
 * Defines the modify command for territory groups. The request is a list of group modify DTOs, and
 * the reply holds changes computed from the groups after and before modification.
 */
using JetBrains.Annotations;
using NodaTime;
using Newtonsoft.Json;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;
using System.Linq;
using Brivimex.Segment.Service.Storage.Territory.Dto;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoryGroupsModify)]
    public class TerritoryGroupsModifyArguments : EntityItems<TerritoryGroupModifyDto>
    {
        public TerritoryGroupsModifyArguments() { }
        public TerritoryGroupsModifyArguments(TerritoryGroupModifyDto item) : base(item) { }
        public TerritoryGroupsModifyArguments(IEnumerable<TerritoryGroupModifyDto> items) : base(items) { }
    }

    [Name(TerritoryManagerAPI.Commands.TerritoryGroupsModify)]
    public class TerritoryGroupsModifyResponse : EntityModifications<TerritoryGroupDto>
    {
        public TerritoryGroupsModifyResponse() { }
        public TerritoryGroupsModifyResponse(IEnumerable<TerritoryGroupDto> current, IEnumerable<TerritoryGroupDto> old)
        {
            // The base GetChanges gets the new and old group lists, with each DTO's Id as the key
            // selector. ToList evaluates the result at once into Changes.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
