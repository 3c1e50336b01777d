/*
 * Door status request whose "monitoring_permission" defaults to the string "true", not a JSON
 * boolean.
 */
using dralaria.driver.suprema.module.api.models.doors;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class DoorStatusRequest
{
    [JsonPropertyName("monitoring_permission")]
    public string Monitoring_permission { get; set; } = "true";

}
