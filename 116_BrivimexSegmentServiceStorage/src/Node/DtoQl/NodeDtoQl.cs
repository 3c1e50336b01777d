namespace Brivimex.Segment.Service.Storage.Node.DtoQl;

using AccessPoint.DtoQl;
using Hive;
using Newtonsoft.Json;
using System;
using global::System.Collections.Generic;

/// <summary>
/// The type passes itself as the generic argument, so the members of the DtoQl base are typed to
/// NodeDtoQl.
/// </summary>
public class NodeDtoQl: Storage.DtoQl.DtoQl<NodeDtoQl>
{
    /// <summary>
    /// Название
    /// </summary>
    [JsonProperty(PropertyName = "title")]
    public string Title { get; set; }

    /// <summary>
    /// Имя оборудования
    /// </summary>
    [JsonProperty(PropertyName = "node_name")]
    public string NodeName { get; set; }

    /// <summary>
    /// Модель оборудования. Обычно: код производителя + модель оборудования
    /// </summary>
    [JsonProperty(PropertyName = "model")]
    public string Model { get; set; }

    /// <summary>
    /// Серийный номер оборудования
    /// </summary>
    [JsonProperty(PropertyName = "serial_number")]
    public string SerialNumber { get; set; }

    /// <summary>
    /// Адрес
    /// </summary>
    [JsonProperty(PropertyName = "address")]
    public string? Address { get; set; }

    /// <summary>
    /// Тип
    /// </summary>
    [JsonProperty(PropertyName = "type")]
    public NodeType? Type { get; set; }

    /// <summary>
    /// Версия прошивки
    /// </summary>
    [JsonProperty(PropertyName = "firmware_version")]
    public string? FirmwareVersion { get; set; }

    /// <summary>
    /// Дата изготовления
    /// </summary>
    [JsonProperty(PropertyName = "manufacture_date")]
    public DateTimeOffset? ManufactureDate { get; set; }

    /// <summary>
    /// Дата первого запуска
    /// </summary>
    [JsonProperty(PropertyName = "first_launch_date")]
    public DateTime? FirstLaunchDate { get; set; }

    /// <summary>
    /// Список точек доступа
    /// </summary>
    [JsonProperty(PropertyName = "access_points")]
    public List<AccessPointDtoQl>? AccessPoints { get; set; }
}
