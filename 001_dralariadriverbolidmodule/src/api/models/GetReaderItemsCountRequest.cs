/*
 * Token-carrying request that adds only a reader id to the inherited token.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetReaderItemsCountRequest : RequestWithToken
{
    public int ReaderId { get; set; }
}
