/*
 * Groups nine colors, one per guard zone state, into a record that System.Text.Json reads and
 * writes under the camelCase keys named in each property's attribute.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// Record equality compares all nine colors, so two settings are equal only when every state color
/// matches.
/// </summary>
public record GuardZonesColorSettings(
	[property: JsonPropertyName("fire1Color")]
	Color Fire1Color,
	[property: JsonPropertyName("attentionColor")]
	Color AttentionColor,
	[property: JsonPropertyName("onColor")]
	Color OnColor,
	[property: JsonPropertyName("ignoreColor")]
	Color IgnoreColor,
	[property: JsonPropertyName("offColor")]
	Color OffColor,
	[property: JsonPropertyName("turningOnColor")]
	Color TurningOnColor,
	[property: JsonPropertyName("turningOffColor")]
	Color TurningOffColor,
	[property: JsonPropertyName("autoOffColor")]
	Color AutoOffColor,
	[property: JsonPropertyName("failureColor")]
	Color FailureColor);
