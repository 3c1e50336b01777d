/*
 * Request record holding an integer Id, which stays zero when not set.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetAccessLevelByIdRequest : RequestWithToken
{
    public int Id { get; set; }
}
