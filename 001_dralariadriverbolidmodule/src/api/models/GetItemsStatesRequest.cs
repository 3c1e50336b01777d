/*
 * Record request holding a token plus an array of TItem entries.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetItemsStatesRequest : RequestWithToken
{
    public TItem[] Items { get; set; }
}
