/*
 * Door pulse action result: a response status plus an untyped doors-by-panel payload.
 */
using dralaria.driver.selnora.module.interfaces;

namespace dralaria.driver.selnora.module.api.rest.api.doors.actions;

public record PulseDoorResponse : IActionResponse
{
    public ResponseStatus ResponseStatus { get; set; }
    public object DoorsByPanel { get; set; }
}
