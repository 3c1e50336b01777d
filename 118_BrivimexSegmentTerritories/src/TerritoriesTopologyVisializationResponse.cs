/*
 * Reply to the visualize command, wrapping one TerritoryTopologyVisualizeDto, built empty or from
 * a given item.
 */
using Brivimex.API;
using Brivimex.Segment.Territories.Dto;

namespace Brivimex.Segment.Territories
{
	[Name(TerritoriesServiceAPI.Commands.Visualize)]
	public class TerritoriesTopologyVisializationResponse : EntityItem<TerritoryTopologyVisualizeDto>
	{
		public TerritoriesTopologyVisializationResponse() { }
		public TerritoriesTopologyVisializationResponse(TerritoryTopologyVisualizeDto item) : base(item) { }
	}
}
