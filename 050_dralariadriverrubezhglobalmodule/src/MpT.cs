/*
 * An immutable record that System.Text.Json fills from camelCase JSON keys through its primary
 * constructor, nesting a Logic value and a list of MptDevice records.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// The property: target puts each JsonPropertyName on the generated property so keys map exactly;
/// Description is typed object, so its content stays an untyped JsonElement.
/// </summary>
public record MpT(
    [property: JsonPropertyName("delay")] int Delay,
    [property: JsonPropertyName("hold")] int Hold,
    [property: JsonPropertyName("delayRegime")] int DelayRegime,
    [property: JsonPropertyName("mptLogic")] Logic MptLogic,
    [property: JsonPropertyName("mptDevices")] IReadOnlyList<MptDevice> MptDevices,
    [property: JsonPropertyName("startPresentationString")] string StartPresentationString,
    [property: JsonPropertyName("stopPresentationString")] string StopPresentationString,
    [property: JsonPropertyName("suspendPresentationString")] string SuspendPresentationString,
    [property: JsonPropertyName("objectType")] int ObjectType,
    [property: JsonPropertyName("imageSource")] string ImageSource,
    [property: JsonPropertyName("uid")] string Uid,
    [property: JsonPropertyName("no")] int No,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("description")] object Description,
    [property: JsonPropertyName("presentationNameString")] string PresentationNameString    
);
