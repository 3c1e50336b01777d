/*
 * Request record naming a pass by required CardNo plus an integer CodeType.
 */
namespace dralaria.driver.bolid.module.api.models;

public record DeletePassRequest : RequestWithToken
{
    public required string CardNo { get; set; }
    public int CodeType { get; set; }
}
