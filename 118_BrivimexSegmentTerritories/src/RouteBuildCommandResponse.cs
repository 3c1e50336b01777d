/*
 * Route build reply: a list of Guids, plus a Comments string that starts empty rather than null.
 */
using Newtonsoft.Json;
using Brivimex.API;
using System;
using System.Collections.Generic;

namespace Brivimex.Segment.Territories
{
	[Name(TerritoriesServiceAPI.Commands.RouteBuild)]
	public class RouteBuildCommandResponse
	{
		[JsonProperty(PropertyName = "route")]
		public List<Guid> Route { get; set; }

		[JsonProperty(PropertyName = "comments")]
		public string Comments = string.Empty;
	}

}
