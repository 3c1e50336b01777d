/*
 * Body for a door command, wrapping a DoorCommandCollection under the JSON key "DoorCollection".
 */
using dralaria.driver.suprema.module.api.models.doors;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class DoorCommandRequest
{
    [JsonPropertyName("DoorCollection")]
    public DoorCommandCollection DoorCollection { get; set; }
}
