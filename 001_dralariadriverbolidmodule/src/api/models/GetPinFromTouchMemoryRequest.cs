/*
 * Request record wrapping one required Tm string.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetPinFromTouchMemoryRequest
{
    public required string Tm { get; set; }
}
