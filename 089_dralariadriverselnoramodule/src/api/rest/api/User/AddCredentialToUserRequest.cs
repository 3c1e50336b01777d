/*
 * Request to attach a credential (site code, card and PIN numbers) to the user given by UserId.
 */
namespace dralaria.driver.selnora.module.api.rest.api.User;

public record AddCredentialToUserRequest
{
    public int UserId { get; set; }
    public int SiteCode { get; set; }
    public int CardNumber { get; set; }
    public int PinNumber { get; set; }
}
