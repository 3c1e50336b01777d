/*
 * Settable collection of subscription strings configuring the territories service.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Territories.Abstractions
{
	public class TerritoriesServiceConfiguration
	{
		public ICollection<string> Subscriptions { get; set; }
	}
}
