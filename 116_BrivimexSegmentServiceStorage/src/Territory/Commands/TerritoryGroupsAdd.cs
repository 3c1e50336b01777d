/*
 * Defines the add command for territory groups. The request is a list of add DTOs and the reply is
 * a list of full group DTOs.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Territory.Dto;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoryGroupsAdd)]
    public class TerritoryGroupsAddArguments : EntityItems<TerritoryGroupAddDto>
    {
        public TerritoryGroupsAddArguments() { }
        public TerritoryGroupsAddArguments(TerritoryGroupAddDto item) : base(item) { }
        public TerritoryGroupsAddArguments(IEnumerable<TerritoryGroupAddDto> items) : base(items) { }
    }
    
    [Name(TerritoryManagerAPI.Commands.TerritoryGroupsAdd)]
    public class TerritoryGroupsAddResponse : EntityItems<TerritoryGroupDto>
    {
        /// <summary>
        /// Each reply constructor forwards to the base list type: empty, one group, or a sequence.
        /// </summary>
        public TerritoryGroupsAddResponse() { }
        public TerritoryGroupsAddResponse(TerritoryGroupDto item) : base(item) { }
        public TerritoryGroupsAddResponse(IEnumerable<TerritoryGroupDto> items) : base(items) { }
    }
}
