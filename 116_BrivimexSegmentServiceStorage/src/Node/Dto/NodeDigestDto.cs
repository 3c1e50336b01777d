namespace Brivimex.Segment.Service.Storage.Node.Dto;

using Newtonsoft.Json;

/// <summary>
/// Зарегистрированное оборудование
/// </summary>
public class NodeDigestDto
{
    /// <summary>
    /// Идентификатор оборудования
    /// </summary>
    [JsonProperty(PropertyName = "id")]
    public string Id { get; set; }

    /// <summary>
    /// Имя
    /// </summary>
    [JsonProperty(PropertyName = "node_name")]
    public string NodeName { get; set; }

    /// <summary>
    /// Описание
    /// </summary>
    [JsonProperty(PropertyName = "description")]
    public string Description { get; set; }
}
