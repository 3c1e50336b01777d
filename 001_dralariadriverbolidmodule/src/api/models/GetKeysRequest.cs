/*
 * Token-carrying request with a code type, a person id and paging by Offset and Count.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetKeysRequest : RequestWithToken
{
    public int CodeType { get; set; }

    public int PersonId { get; set; }

    public int Offset { get; set; }

    public int Count { get; set; }
}
