/*
 * Defines the command that looks up groups by territory ids. The request is a list of string ids,
 * and the reply is a list of territory digests with their groups. It is the reverse of the get by
 * groups ids command.
 */
using System.Collections.Generic;
using NodaTime;
using JetBrains.Annotations;
using Brivimex.Segment.Service.Storage.Territory.Dto;

using System.ComponentModel.DataAnnotations;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoryGroupsGetByTerritoriesIds)]
    public class TerritoryGroupsGetByTerritoriesIdsArguments : EntityIDs<string>
    {
        public TerritoryGroupsGetByTerritoriesIdsArguments() { }
        public TerritoryGroupsGetByTerritoriesIdsArguments(string id) : base(id) { }
        public TerritoryGroupsGetByTerritoriesIdsArguments(IEnumerable<string> ids) : base(ids) { }
    }
    
    [Name(TerritoryManagerAPI.Commands.TerritoryGroupsGetByTerritoriesIds)]
    public class TerritoryGroupsGetByTerritoriesIdsResponse : EntityItems<TerritoryDigestWithGroupsDto>
    {
        /// <summary>
        /// The reply constructors forward to the base list type: empty, one digest, or a sequence.
        /// </summary>
        public TerritoryGroupsGetByTerritoriesIdsResponse() { }
        public TerritoryGroupsGetByTerritoriesIdsResponse(TerritoryDigestWithGroupsDto item) : base(item) { }
        public TerritoryGroupsGetByTerritoriesIdsResponse(IEnumerable<TerritoryDigestWithGroupsDto> items) : base(items) { }
    }
}
