/*
 * Defines the reply for the territories get command. It is a list of territory DTOs built empty,
 * from one item or from a sequence, with each constructor forwarding to the base list type.
 */
using JetBrains.Annotations;
using NodaTime;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoriesGet)]
    public class TerritoriesGetResponse : EntityItems<TerritoryDto>
    {
        public TerritoriesGetResponse() { }
        public TerritoriesGetResponse(TerritoryDto item) : base(item) { }
        public TerritoriesGetResponse(IEnumerable<TerritoryDto> items) : base(items) { }
    }
}
