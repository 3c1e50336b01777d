/*
 * Immutable record pairing two integer version parts, with explicit JSON names set by attributes.
 */
#region
using System.Text.Json.Serialization;

// ReSharper disable CheckNamespace

#endregion

namespace dralaria.driver.rubezh_global.module.models;

public record Version([property: JsonPropertyName("majorVersion")] int MajorVersion,
  [property: JsonPropertyName("minorVersion")] int MinorVersion);
