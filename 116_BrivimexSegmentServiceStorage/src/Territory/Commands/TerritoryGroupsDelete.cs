/*
 * Defines the delete command for territory groups. The request is a list of string ids, and the
 * reply is a list of group DTOs rather than ids.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Territory.Dto;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoryGroupsDelete)]
    public class TerritoryGroupsDeleteArguments : EntityIDs<string>
    {
        /// <summary>
        /// The single id form and the sequence form both forward to the base id list.
        /// </summary>
        public TerritoryGroupsDeleteArguments() { }
        public TerritoryGroupsDeleteArguments(string id) : base(id) { }
        public TerritoryGroupsDeleteArguments(IEnumerable<string> ids) : base(ids) { }
    }
    
    [Name(TerritoryManagerAPI.Commands.TerritoryGroupsDelete)]
    public class TerritoryGroupsDeleteResponse : EntityItems<TerritoryGroupDto>
    {
        public TerritoryGroupsDeleteResponse() { }
        public TerritoryGroupsDeleteResponse(TerritoryGroupDto item) : base(item) { }
        public TerritoryGroupsDeleteResponse(IEnumerable<TerritoryGroupDto> items) : base(items) { }
    }
}
