namespace dralaria.driver.ixdalin.module.api.responses.personnel;

/// <summary>
/// Extends BaseResponse with a nullable PersonnelID, which stays null when not set.
/// </summary>
public record UpdatePersonnelResponse : BaseResponse
{
    public int? PersonnelID { get; set; }
}
