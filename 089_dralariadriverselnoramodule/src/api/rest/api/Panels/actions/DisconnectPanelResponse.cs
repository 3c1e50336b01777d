/*
 * Result of a disconnect action, as an IActionResponse that pairs a status with a MAC address
 * string.
 */
using dralaria.driver.selnora.module.interfaces;

namespace dralaria.driver.selnora.module.api.rest.api.panels.actions;

public record DisconnectPanelResponse : IActionResponse {
    public ResponseStatus  ResponseStatus { get; set; } = default!;
    public string          MacAddress { get; set; } = default!;
}
