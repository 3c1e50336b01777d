using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// Child
/// </summary>
public record Child(
    [property: JsonPropertyName("objectType")] int ObjectType,
    [property: JsonPropertyName("reserveGkUID")] string ReserveGkUID,
    [property: JsonPropertyName("driverUID")] string DriverUID,
    [property: JsonPropertyName("isInnerKau")] bool IsInnerKau,
    [property: JsonPropertyName("intAddress")] int IntAddress,
    [property: JsonPropertyName("predefinedName")] object PredefinedName,
    [property: JsonPropertyName("children")] IReadOnlyList<Child> Children,
    [property: JsonPropertyName("properties")] IReadOnlyList<Property> Properties,
    [property: JsonPropertyName("deviceProperties")] IReadOnlyList<object> DeviceProperties,
    [property: JsonPropertyName("zoneUIDs")] IReadOnlyList<object> ZoneUIDs,
    [property: JsonPropertyName("guardZoneUIDs")] IReadOnlyList<object> GuardZoneUIDs,
    [property: JsonPropertyName("logic")] Logic Logic,
    [property: JsonPropertyName("nsLogic")] Logic NsLogic,
    [property: JsonPropertyName("ignoreLogicValidation")] bool IgnoreLogicValidation,
    [property: JsonPropertyName("projectAddress")] object ProjectAddress,
    [property: JsonPropertyName("gkReflectionItem")] GkReflectionItem GkReflectionItem,
    [property: JsonPropertyName("bmpDevices")] IReadOnlyList<object> BmpDevices,
    [property: JsonPropertyName("allowBeOutsideZone")] bool AllowBeOutsideZone,
    [property: JsonPropertyName("mirrorIsAllObjects")] bool MirrorIsAllObjects,
    [property: JsonPropertyName("kdDevices")] IReadOnlyList<object> KdDevices,
    [property: JsonPropertyName("enterZoneUID")] string EnterZoneUID,
    [property: JsonPropertyName("exitZoneUID")] string ExitZoneUID,
    [property: JsonPropertyName("zoneOrLogicString")] string ZoneOrLogicString,
    [property: JsonPropertyName("presentationZoneString")] string PresentationZoneString,
    [property: JsonPropertyName("presentationGuardZoneString")] string PresentationGuardZoneString,
    [property: JsonPropertyName("descriptorNameString")] string DescriptorNameString,
    [property: JsonPropertyName("gkDescriptorNoString")] string GkDescriptorNoString,
    [property: JsonPropertyName("devicePropertiesString")] IReadOnlyList<DevicePropertiesString> DevicePropertiesString,
    [property: JsonPropertyName("addressString")] string AddressString,
    [property: JsonPropertyName("presentationAddressString")] string PresentationAddressString,
    [property: JsonPropertyName("dottedPresentationAddressString")] string DottedPresentationAddressString,
    [property: JsonPropertyName("presentationNsLogic")] string PresentationNsLogic,
    [property: JsonPropertyName("imageSource")] string ImageSource,
    [property: JsonPropertyName("serialNo")] int SerialNo,
    [property: JsonPropertyName("cardAndSensorEnter")] bool CardAndSensorEnter,
    [property: JsonPropertyName("uid")] string Uid,
    [property: JsonPropertyName("no")] int No,
    [property: JsonPropertyName("name")] object Name,
    [property: JsonPropertyName("description")] object Description,
    [property: JsonPropertyName("presentationNameString")] string PresentationNameString);
