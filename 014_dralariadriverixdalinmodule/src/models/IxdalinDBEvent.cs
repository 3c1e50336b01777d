/*
 * Holds a stored event ID against a Uid string.
 */
using System.Diagnostics.CodeAnalysis;

namespace dralaria.driver.ixdalin.module.models
{
	public record IxdalinDBEvent
	{
		public string Uid { get; set; } = "";

		public int EventId { get; set; }
	}
}
