/*
 * Request record carrying a single Pin string that must be set.
 */
namespace dralaria.driver.bolid.module.api.models;

public record ConvertPinToTouchMemoryRequest
{
    public required string Pin { get; set; }
}
