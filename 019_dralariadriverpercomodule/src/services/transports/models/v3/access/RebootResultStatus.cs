/*
 * Unlike the other records here, this one is a reference type, holding the "reboot" and "control"
 * status strings.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record RebootResultStatus(
    [property: JsonPropertyName("reboot")]
    string RebootStatus, 
    
    [property: JsonPropertyName("control")]
    string ControlStatus);
