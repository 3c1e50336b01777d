/*
 * Arguments for the route build command, held as public JSON fields: subject, root and target
 * endpoints are required, while date_time is nullable and may be left out.
 */
using Newtonsoft.Json;
using Brivimex.API;
using System;
using System.ComponentModel.DataAnnotations;

namespace Brivimex.Segment.Territories
{
	[Name(TerritoriesServiceAPI.Commands.RouteBuild)]
	public class RouteBuildCommandArguments
	{
		[JsonProperty(PropertyName = "subject")]
		[JsonRequired]
		public Guid SubjectId;

		[JsonProperty(PropertyName = "root")]
		[JsonRequired]
		public EndpointSignature Root;

		[JsonProperty(PropertyName = "target")]
		[JsonRequired]
		public EndpointSignature Target;

		[JsonProperty(PropertyName = "date_time")]
		public DateTime? DateTime;
	}
}
