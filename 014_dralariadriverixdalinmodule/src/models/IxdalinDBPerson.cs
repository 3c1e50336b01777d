/*
 * Stores a person's card and device against a Uid and numeric Id; each new instance gets a fresh
 * GUID string.
 */
using System.Diagnostics.CodeAnalysis;

namespace dralaria.driver.ixdalin.module.models
{
	public record IxdalinDBPerson {
		public IxdalinDBPerson() { Guid = System.Guid.NewGuid().ToString(); }
		public string Guid { get; set; } = "";
		public string Uid { get; set; } = "";
		public int Id { get; set; }
		public string Card { get; set; } = "";
		public string Device { get; set; } = "";
	}
}
