/*
 * Defines the command that detaches access points from territories. The request and the reply are
 * both lists of TerritoryAccessPointsDetachDto, so one entry type serves both directions.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Territory.Dto;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoryAccessPointsDetach)]
    public class TerritoryAccessPointsDetachArguments : EntityItems<TerritoryAccessPointsDetachDto>
    {
        /// <summary>
        /// Here the parameterless constructor comes last. The order has no effect, and every form
        /// forwards to the base list type.
        /// </summary>
        public TerritoryAccessPointsDetachArguments(TerritoryAccessPointsDetachDto territoryAccessPoints) 
            : base(territoryAccessPoints)
        {
        }

        public TerritoryAccessPointsDetachArguments(IEnumerable<TerritoryAccessPointsDetachDto> territoryAccessPoints)
            : base(territoryAccessPoints)
        {
        }

        public TerritoryAccessPointsDetachArguments()
        {
        }
    }
    
    [Name(TerritoryManagerAPI.Commands.TerritoryAccessPointsDetach)]
    public class TerritoryAccessPointsDetachResponse : EntityItems<TerritoryAccessPointsDetachDto>
    {
        /// <summary>
        /// The reply constructors mirror the request ones exactly: one entry, a sequence, or empty.
        /// </summary>
        public TerritoryAccessPointsDetachResponse(TerritoryAccessPointsDetachDto territoryAccessPoints)
            : base(territoryAccessPoints)
        {
        }

        public TerritoryAccessPointsDetachResponse(IEnumerable<TerritoryAccessPointsDetachDto> territoryAccessPoints)
            : base(territoryAccessPoints)
        {
        }

        public TerritoryAccessPointsDetachResponse()
        {
        }
    }
}
