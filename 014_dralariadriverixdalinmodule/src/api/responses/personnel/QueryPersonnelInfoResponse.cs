/*
 * Extends BaseResponse with a single PersonnelInfo, which stays null when not set.
 */
namespace dralaria.driver.ixdalin.module.api.responses.personnel;

public record QueryPersonnelInfoResponse : BaseResponse
{
    public PersonnelInfo? PersonnelInfo { get; set; }
}
