/*
 * Request record with CodeType and PersonId integers, both defaulting to zero.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetKeysCountRequest : RequestWithToken
{
    public int CodeType { get; set; }
    public int PersonId { get; set; }
}
