/*
 * Shared response base: res is read through StringToIntegerJsonConverter and defaults to 0.
 */
using dralaria.driver.lpa.module.utils;
using System.Text.Json.Serialization;

namespace dralaria.driver.lpa.module.models;

public record BaseLpaDTO
{
	[JsonPropertyName("res")]
	[JsonConverter(typeof(StringToIntegerJsonConverter))]
	public int Res { get; set; } = 0;
	/// <summary>
	/// Any nonzero res counts as success; a missing res gives 0 and so fails.
	/// </summary>
	public bool IsSuccess() => Res != 0;
}
