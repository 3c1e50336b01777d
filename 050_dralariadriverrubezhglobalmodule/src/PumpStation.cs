/*
 * Describes a pump station entry as an immutable positional record that System.Text.Json fills
 * through its primary constructor. Each parameter is matched to the camelCase JSON name set on its
 * property. The nested Logic, AutomaticOffLogic and AutomaticOnLogic values are deserialized into
 * their own types. Each of the seven logic values has a matching presentation string alongside it.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// A JSON property missing from the input leaves its parameter at the type default, so ints become
/// 0 and strings and lists become null. Generated value equality compares NsDeviceUIDs by
/// reference, so equal UID contents in separate lists do not make two instances equal. Description
/// is typed object?, so it accepts any JSON shape and holds it as a JsonElement.
/// </summary>
public record PumpStation(
    [property: JsonPropertyName("objectType")] int ObjectType,
    [property: JsonPropertyName("delay")] int Delay,
    [property: JsonPropertyName("hold")] int Hold,
    [property: JsonPropertyName("delayRegime")] int DelayRegime,
    [property: JsonPropertyName("nsPumpsCount")] int NsPumpsCount,
    [property: JsonPropertyName("nsDeltaTime")] int NsDeltaTime,
    [property: JsonPropertyName("nsDeviceUIDs")] IReadOnlyList<string> NsDeviceUIDs,
    [property: JsonPropertyName("startLogic")] Logic StartLogic,
    [property: JsonPropertyName("suspendLogic")] Logic SuspendLogic,
    [property: JsonPropertyName("turnOnInManualLogic")] Logic TurnOnInManualLogic,
    [property: JsonPropertyName("turnOffInManualLogic")] Logic TurnOffInManualLogic,
    [property: JsonPropertyName("stopLogic")] Logic StopLogic,
    [property: JsonPropertyName("automaticOffLogic")] AutomaticOffLogic AutomaticOffLogic,
    [property: JsonPropertyName("automaticOnLogic")] AutomaticOnLogic AutomaticOnLogic,
    [property: JsonPropertyName("startPresentationString")] string StartPresentationString,
    [property: JsonPropertyName("stopPresentationString")] string StopPresentationString,
    [property: JsonPropertyName("automaticOffPresentationString")] string AutomaticOffPresentationString,
    [property: JsonPropertyName("automaticOnPresentationString")] string AutomaticOnPresentationString,
    [property: JsonPropertyName("suspendPresentationString")] string SuspendPresentationString,
    [property: JsonPropertyName("turnOnInManualPresentationString")] string TurnOnInManualPresentationString,
    [property: JsonPropertyName("turnOffInManualPresentationString")] string TurnOffInManualPresentationString,
    [property: JsonPropertyName("imageSource")] string ImageSource,
    [property: JsonPropertyName("uid")] string Uid,
    [property: JsonPropertyName("no")] int No,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("description")] object? Description,
    [property: JsonPropertyName("presentationNameString")] string PresentationNameString)
    ;
