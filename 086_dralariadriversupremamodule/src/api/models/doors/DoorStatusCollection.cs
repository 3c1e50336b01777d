/*
 * A list of door status rows in which a row that fails to deserialize is dropped instead of
 * failing the whole list.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using dralaria.driver.suprema.module.api.client;

namespace dralaria.driver.suprema.module.api.models.doors;

public class DoorStatusCollection
{
    [JsonPropertyName("rows")]
    [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<DoorStatusRow>))]
    public ICollection<DoorStatusRow>? Rows { get; set; }
}
