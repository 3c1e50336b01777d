/*
 * Declares the JSON shapes for access groups and access levels. There is a paged collection of
 * list items for reading, detail objects that nest levels and their items, and input objects sent
 * when creating a group or level. Each property is bound to its snake_case JSON name by
 * JsonPropertyName, so renaming a C# property leaves the wire format unchanged.
 */
using dralaria.driver.suprema.module.api.client;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.access;

public class BioStarAccessGroupCollection
{
    /// <summary>
    /// Total here and the list item's Id are ints read through JsonStringIntConverter, while the
    /// detail classes below keep their ids as strings.
    /// </summary>
    [JsonPropertyName("total")]
    [JsonConverter(typeof(JsonStringIntConverter))]
    public int Total { get; set; }

    /// <summary>
    /// Rows is read through SkipCorruptedArrayJsonConverter and stays null when the answer has no
    /// rows property.
    /// </summary>
    [JsonPropertyName("rows")]
    [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<BioStarAccessGroupListItem>))]
    public ICollection<BioStarAccessGroupListItem>? Rows { get; set; }
}

public class BioStarAccessGroupListItem
{
    [JsonPropertyName("id")]
    [JsonConverter(typeof(JsonStringIntConverter))]
    public int Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }
}

/// <summary>
/// An access group with the access levels it lists (each by id and name).
/// </summary>
public class BioStarAccessGroup
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }

    [JsonPropertyName("access_levels")]
    public ICollection<BioStarAccessLevelDetail>? Access_levels { get; set; }
}

public class BioStarAccessLevelDetail
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }

    [JsonPropertyName("access_level_items")]
    public ICollection<BioStarAccessLevelItem>? Access_level_items { get; set; }
}

/// <summary>
/// Door and schedule references carry only an id and a name, both as strings.
/// </summary>
public class BioStarDoorRef
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }
}

public class BioStarScheduleRef
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }
}

public class CreateAccessGroupInput
{
    [JsonPropertyName("name")]
    public string? Name { get; set; }

    [JsonPropertyName("description")]
    public string? Description { get; set; }

    /// <summary>
    /// A new group refers to its levels through CreateAccessLevelIdRef entries rather than full
    /// level objects.
    /// </summary>
    [JsonPropertyName("access_levels")]
    public ICollection<CreateAccessLevelIdRef>? Access_levels { get; set; }
}

public class CreateAccessLevelInput
{
    [JsonPropertyName("name")]
    public string? Name { get; set; }

    [JsonPropertyName("description")]
    public string? Description { get; set; }

    [JsonPropertyName("access_level_items")]
    public ICollection<CreateAccessLevelItemInput>? Access_level_items { get; set; }
}
