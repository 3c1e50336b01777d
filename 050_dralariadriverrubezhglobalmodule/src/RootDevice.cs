/*
 * Describes one root device object from a JSON device configuration as an immutable positional
 * record, and is meant to be filled by System.Text.Json. Each JSON key is bound by name to a
 * constructor parameter. Nested device data is held in the Child, Logic and GkReflectionItem
 * types. Members typed as object or IReadOnlyList<object> have no fixed shape here, so by default
 * the serializer fills them with raw JsonElement values.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;
#pragma warning disable IDE1006

/// <summary>
/// The property: target puts each JsonPropertyName on the generated property, not on the
/// constructor parameter. System.Text.Json reads the JSON key from the property, then matches the
/// property to its constructor parameter by name without regard to case. Renaming a parameter
/// without renaming its property would break that binding. When a key is missing, its parameter
/// gets the type's default: 0, false or null. Record equality compares each list by reference, so
/// two devices whose Children lists hold equal items still compare unequal when the lists are
/// separate instances.
/// </summary>
public record RootDevice(
    [property: JsonPropertyName("objectType")]
    int ObjectType,

    [property: JsonPropertyName("reserveGkUID")]
    string ReserveGkUID,

    [property: JsonPropertyName("driverUID")]
    string DriverUID,

    [property: JsonPropertyName("isInnerKau")]
    bool IsInnerKau,

    [property: JsonPropertyName("intAddress")]
    int IntAddress,

    [property: JsonPropertyName("predefinedName")]
    object? PredefinedName,

    [property: JsonPropertyName("children")]
    IReadOnlyList<Child>? Children,

    [property: JsonPropertyName("properties")]
    IReadOnlyList<object>? Properties,

    [property: JsonPropertyName("deviceProperties")]
    IReadOnlyList<object>? DeviceProperties,

    [property: JsonPropertyName("zoneUIDs")]
    IReadOnlyList<object>? ZoneUIDs,

    [property: JsonPropertyName("guardZoneUIDs")]
    IReadOnlyList<object>? GuardZoneUIDs,

    [property: JsonPropertyName("logic")]
    Logic? Logic,

    [property: JsonPropertyName("nsLogic")]
    Logic? NsLogic,

    [property: JsonPropertyName("ignoreLogicValidation")]
    bool IgnoreLogicValidation,

    [property: JsonPropertyName("projectAddress")]
    object? ProjectAddress,

    [property: JsonPropertyName("gkReflectionItem")]
    GkReflectionItem? GkReflectionItem,

    [property: JsonPropertyName("bmpDevices")]
    IReadOnlyList<object>? BmpDevices,

    [property: JsonPropertyName("allowBeOutsideZone")]
    bool AllowBeOutsideZone,

    [property: JsonPropertyName("mirrorIsAllObjects")]
    bool MirrorIsAllObjects,

    [property: JsonPropertyName("kdDevices")]
    IReadOnlyList<object>? KdDevices,

    [property: JsonPropertyName("enterZoneUID")]
    string? EnterZoneUID,

    [property: JsonPropertyName("exitZoneUID")]
    string? ExitZoneUID,

    [property: JsonPropertyName("zoneOrLogicString")]
    string? ZoneOrLogicString,

    [property: JsonPropertyName("presentationZoneString")]
    string? PresentationZoneString,

    [property: JsonPropertyName("presentationGuardZoneString")]
    string? PresentationGuardZoneString,

    [property: JsonPropertyName("descriptorNameString")]
    string? DescriptorNameString,

    [property: JsonPropertyName("gkDescriptorNoString")]
    string? GkDescriptorNoString,

    [property: JsonPropertyName("devicePropertiesString")]
    IReadOnlyList<object>? DevicePropertiesString,

    [property: JsonPropertyName("addressString")]
    string? AddressString,

    [property: JsonPropertyName("presentationAddressString")]
    string? PresentationAddressString,

    [property: JsonPropertyName("dottedPresentationAddressString")]
    string? DottedPresentationAddressString,

    [property: JsonPropertyName("presentationNsLogic")]
    string? PresentationNsLogic,

    [property: JsonPropertyName("imageSource")]
    string? ImageSource,

    [property: JsonPropertyName("serialNo")]
    int SerialNo,

    [property: JsonPropertyName("cardAndSensorEnter")]
    bool CardAndSensorEnter,

    [property: JsonPropertyName("uid")]
    string Uid,

    [property: JsonPropertyName("no")]
    int No,

    [property: JsonPropertyName("name")]
    string? Name,

    [property: JsonPropertyName("description")]
    object? Description,

    [property: JsonPropertyName("presentationNameString")]
    string? PresentationNameString
);
