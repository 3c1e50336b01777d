/*
 * Response that extends BaseResponse with a single level ID.
 */
namespace dralaria.driver.ixdalin.module.api.responses.access_level;

public record AddAccessLevelResponse : BaseResponse
{
    public int LevelID { get; set; }
}
