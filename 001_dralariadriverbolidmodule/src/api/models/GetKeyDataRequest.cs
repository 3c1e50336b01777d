/*
 * Request record keyed by required CardNo, with CodeType defaulting to zero.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetKeyDataRequest : RequestWithToken
{
    public required string CardNo { get; set; }
    public int CodeType { get; set; }
}
