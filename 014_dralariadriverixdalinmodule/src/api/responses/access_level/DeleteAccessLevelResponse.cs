/*
 * Response that extends BaseResponse with the ID of the affected level.
 */
namespace dralaria.driver.ixdalin.module.api.responses.access_level;

public record DeleteAccessLevelResponse : BaseResponse
{
    public int LevelID { get; set; }
}
