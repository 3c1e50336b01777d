using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// Устройство ГК
/// </summary>
/// <param name="ObjectType">Тип объекта</param>
/// <param name="ReserveGkUID">UID резервного ГК</param>
/// <param name="DriverUID">UID драйвера</param>
/// <param name="IsInnerKau">Внутренний КАУ</param>
/// <param name="IntAddress">Адрес контроллера в пределах лицевой панели</param>
/// <param name="PredefinedName">Имя</param>
/// <param name="Children">Дочерние устройства</param>
/// <param name="Properties">Свойства</param>
/// <param name="DeviceProperties">DeviceProperties</param>
/// <param name="ZoneUIDs">UIDы зон контроля</param>
/// <param name="GuardZoneUIDs">GuardZoneUIDs</param>
/// <param name="Logic">Логика работы устройства (используется в случае неустойчивого состояния).</param>
/// <param name="NsLogic">NsLogic</param>
/// <param name="IgnoreLogicValidation">Игнорировать проверки логики (оптимизация)</param>
/// <param name="ProjectAddress">Адрес устройства в проекте</param>
/// <param name="GkReflectionItem">GkReflectionItem</param>
/// <param name="BmpDevices">Связные устройства Рубеж-БМП</param>
/// <param name="AllowBeOutsideZone">Возможность быть вне зоны контроля</param>
/// <param name="MirrorIsAllObjects">Считать обектом перезеркалирования все объекты</param>
/// <param name="KdDevices">Связанные устройства с дополнительным дескриптором в конечном составе (для ЕПЗ и ЕПТ-М)</param>
/// <param name="EnterZoneUID">Uid зоны входа</param>
/// <param name="ExitZoneUID">Uid зоны выхода</param>
/// <param name="ZoneOrLogicString">ZoneOrLogicString</param>
/// <param name="PresentationZoneString">PresentationZoneString</param>
/// <param name="PresentationGuardZoneString">PresentationGuardZoneString</param>
/// <param name="DescriptorNameString">DescriptorNameString</param>
/// <param name="GkDescriptorNoString">GkDescriptorNoString</param>
/// <param name="DevicePropertiesString">DevicePropertiesString</param>
/// <param name="AddressString">AddressString</param>
/// <param name="PresentationAddressString">PresentationAddressString</param>
/// <param name="DottedPresentationAddressString">DottedPresentationAddressString</param>
/// <param name="PresentationNsLogic">PresentationNsLogic</param>
/// <param name="ImageSource">Пиктограмма устройства</param>
/// <param name="SerialNo">Постоянный идентификатор устройства</param>
/// <param name="CardAndSensorEnter">Проход через 2 точки и подтвержденное тревожным датчиком</param>
/// <param name="Uid">Уникальный идентификатор устройства</param>
/// <param name="No">Порядковый номер устройства</param>
/// <param name="Name">Название объекта</param>
/// <param name="Description">Описание</param>
/// <param name="PresentationNameString">PresentationNameString</param>
public record GkDevice(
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
    object PredefinedName,
    [property: JsonPropertyName("children")]
    IReadOnlyList<object> Children,
    [property: JsonPropertyName("properties")]
    IReadOnlyList<Property> Properties,
    [property: JsonPropertyName("deviceProperties")]
    IReadOnlyList<object> DeviceProperties,
    [property: JsonPropertyName("zoneUIDs")]
    IReadOnlyList<object> ZoneUIDs,
    [property: JsonPropertyName("guardZoneUIDs")]
    IReadOnlyList<object> GuardZoneUIDs,
    [property: JsonPropertyName("logic")]
    Logic Logic,
    [property: JsonPropertyName("nsLogic")]
    Logic NsLogic,
    [property: JsonPropertyName("ignoreLogicValidation")]
    bool IgnoreLogicValidation,
    [property: JsonPropertyName("projectAddress")]
    object ProjectAddress,
    [property: JsonPropertyName("gkReflectionItem")]
    GkReflectionItem GkReflectionItem,
    [property: JsonPropertyName("bmpDevices")]
    IReadOnlyList<object> BmpDevices,
    [property: JsonPropertyName("allowBeOutsideZone")]
    bool AllowBeOutsideZone,
    [property: JsonPropertyName("mirrorIsAllObjects")]
    bool MirrorIsAllObjects,
    [property: JsonPropertyName("kdDevices")]
    IReadOnlyList<object> KdDevices,
    [property: JsonPropertyName("enterZoneUID")]
    string EnterZoneUID,
    [property: JsonPropertyName("exitZoneUID")]
    string ExitZoneUID,
    [property: JsonPropertyName("zoneOrLogicString")]
    object ZoneOrLogicString,
    [property: JsonPropertyName("presentationZoneString")]
    object PresentationZoneString,
    [property: JsonPropertyName("presentationGuardZoneString")]
    object PresentationGuardZoneString,
    [property: JsonPropertyName("descriptorNameString")]
    object DescriptorNameString,
    [property: JsonPropertyName("gkDescriptorNoString")]
    object GkDescriptorNoString,
    [property: JsonPropertyName("devicePropertiesString")]
    IReadOnlyList<object> DevicePropertiesString,
    [property: JsonPropertyName("addressString")]
    object AddressString,
    [property: JsonPropertyName("presentationAddressString")]
    object PresentationAddressString,
    [property: JsonPropertyName("dottedPresentationAddressString")]
    object DottedPresentationAddressString,
    [property: JsonPropertyName("presentationNsLogic")]
    object PresentationNsLogic,
    [property: JsonPropertyName("imageSource")]
    string ImageSource,
    [property: JsonPropertyName("serialNo")]
    int SerialNo,
    [property: JsonPropertyName("cardAndSensorEnter")]
    bool CardAndSensorEnter,
    [property: JsonPropertyName("uid")]
    string Uid,
    [property: JsonPropertyName("no")]
    int No,
    [property: JsonPropertyName("name")]
    object Name,
    [property: JsonPropertyName("description")]
    object Description,
    [property: JsonPropertyName("presentationNameString")]
    object PresentationNameString);
