/*
 * Maps a JSON object for a card into an immutable record, with each property bound to its
 * camelCase JSON key by a JsonPropertyName attribute.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// DeviceUIDs and Devices have untyped elements, and Description and PresentationNameString are
/// dynamic, so the shape of their values is known only at run time.
/// </summary>
public record Card(
    [property: JsonPropertyName("cardType")] int CardType,
    [property: JsonPropertyName("deviceUIDs")] IReadOnlyList<dynamic> DeviceUIDs,
    [property: JsonPropertyName("cardReaderUID")] string CardReaderUID,
    [property: JsonPropertyName("scheduleNo")] int ScheduleNo,
    [property: JsonPropertyName("devices")] IReadOnlyList<dynamic> Devices,
    [property: JsonPropertyName("objectType")] int ObjectType,
    [property: JsonPropertyName("imageSource")] string ImageSource,
    [property: JsonPropertyName("uid")] string Uid,
    [property: JsonPropertyName("no")] int No,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("description")] dynamic Description,
    [property: JsonPropertyName("presentationNameString")] dynamic PresentationNameString
);
