using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models
{
    /// <summary>
    /// One journal entry as returned by the service, bound to camelCase JSON names through
    /// JsonPropertyName on each positional parameter. System.Text.Json fills a positional record
    /// through its constructor, so every parameter name must stay matched to its JSON key. Members
    /// typed object receive whatever JSON the reply holds, a JsonElement for a value that is
    /// present, and callers must read them through JsonElement instead of casting to string or
    /// DateTime. DeviceDateTime and DeviceDateTimeString are object while the system times are
    /// typed, so the device time can arrive null or in another shape without failing the whole
    /// parse. SystemDateTime, the int types, StateClass, No and IsExistsInConfig are non-nullable
    /// value types: a JSON null for any of them throws, and a missing key leaves the default, such
    /// as 0, false or DateTime.MinValue.
    /// </summary>
    public record Event(

        [property: JsonPropertyName("systemDateTime")]
        DateTime SystemDateTime,        // Дата и время возникновения события

        [property: JsonPropertyName("deviceDateTime")]
        object DeviceDateTime,        // Дата и время возникновения события в устройстве

        [property: JsonPropertyName("journalSubsystemType")]
        int JournalSubsystemType,// Тип подсистемы возникшего события

        [property: JsonPropertyName("journalEventNameType")]
        int JournalEventNameType,// Тип события



        [property: JsonPropertyName("journalEventDescriptionType")]
        int JournalEventDescriptionType,// Тип описания события



        [property: JsonPropertyName("descriptionText")]
        object DescriptionText,  // Текст доп. описания события



        [property: JsonPropertyName("journalObjectType")]
        int JournalObjectType,// Тип объекта 



        [property: JsonPropertyName("objectUID")]
        string ObjectUID,            // Системный идентификатор объекта



        [property: JsonPropertyName("objectName")]
        object ObjectName,           // Имя объекта



        [property: JsonPropertyName("userName")]
        object UserName,             // Оператор события



        [property: JsonPropertyName("userUID")]
        string UserUID,              // Системный идентификатор учетной записи оператора



        [property: JsonPropertyName("employeeUID")]
        string EmployeeUID,          // Идентификатор учетной записи сотрудника



        [property: JsonPropertyName("journalDetalisationItems")]
        IReadOnlyList<JournalDetalisationItem> JournalDetalisationItems,    //  Элементы детализации события



        [property: JsonPropertyName("deviceDateTimeString")]
        object DeviceDateTimeString,  // Дата и время (в плейн формате) возникновения события в устройстве



        [property: JsonPropertyName("systemDateTimeString")]
        string SystemDateTimeString,  // Дата и время (в плейн формате) возникновения события в системе



        [property: JsonPropertyName("bytesString")]
        object BytesString,  // Массив байт (в HEX формате в плейн текст в пробелами) события



        [property: JsonPropertyName("stateClass")]
        int StateClass,// Класс события



        [property: JsonPropertyName("objectNameString")]
        object ObjectNameString,



        [property: JsonPropertyName("objectImageSource")]
        string ObjectImageSource,  // Источник изображения, связанного с объектом



        [property: JsonPropertyName("journalSubsystemTypeString")]
        string JournalSubsystemTypeString,



        [property: JsonPropertyName("color")]
        string Color,  // Цвет 



        [property: JsonPropertyName("iconName")]
        string IconName,  // Наименование иконки 



        [property: JsonPropertyName("isExistsInConfig")]
        bool IsExistsInConfig,  // Признак, указывающий на то, существует ли данное событие в конфигурации



        [property: JsonPropertyName("locationUID")]
        object LocationUID,
        
        [property: JsonPropertyName("locationName")]
        object LocationName,

        [property: JsonPropertyName("uid")]
        string Uid,

        [property: JsonPropertyName("no")]
        int No,

        [property: JsonPropertyName("name")]
        string Name,

        [property: JsonPropertyName("description")]
        string Description,

        [property: JsonPropertyName("presentationNameString")]
        object PresentationNameString,     // Возвращает текстовое представление события

        [property: JsonPropertyName("imageSource")]
        object ImageSource
    );
}
