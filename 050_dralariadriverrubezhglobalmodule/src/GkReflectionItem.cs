/*
 * Immutable record binding seven JSON arrays, each read under the exact key given by
 * JsonPropertyName, with every element kept as an untyped object.
 */
namespace dralaria.driver.rubezh_global.module.models;

using System.Text.Json.Serialization;

public record GkReflectionItem(
    [property: JsonPropertyName("mirrorUsers")] IReadOnlyList<object> MirrorUsers,
    [property: JsonPropertyName("guardZoneUIDs")] IReadOnlyList<object> GuardZoneUIDs,
    [property: JsonPropertyName("deviceUIDs")] IReadOnlyList<object> DeviceUIDs,
    [property: JsonPropertyName("delayUIDs")] IReadOnlyList<object> DelayUIDs,
    [property: JsonPropertyName("directionUIDs")] IReadOnlyList<object> DirectionUIDs,
    [property: JsonPropertyName("nsuiDs")] IReadOnlyList<object> NsuiDs,
    [property: JsonPropertyName("mptuiDs")] IReadOnlyList<object> MptuiDs
);
