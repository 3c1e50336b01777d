/*
 * Request record pairing a card Code with a Size, both required.
 */
namespace dralaria.driver.bolid.module.api.models;

public record ConvertCardToTouchMemoryRequest
{
    public required string Code { get; set; }

    public required int Size { get; set; }
}
