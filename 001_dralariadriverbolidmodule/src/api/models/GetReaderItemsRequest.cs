/*
 * Token-carrying request for one reader id, paged by Offset and Count.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetReaderItemsRequest : RequestWithToken
{
    public int ReaderId { get; set; }

    public int Offset { get; set; }

    public int Count { get; set; }
}
