/*
 * Password-change request whose constructor takes the token for BaseRequest plus the account name,
 * current password and new password.
 */
namespace dralaria.driver.ixdalin.module.api.requests.account;

public record UpdateAccountPasswordRequest : BaseRequest {
    public override string Url => "/Api/Account/ModifyAccountPassword";

    public string LoginAccountName { get; set; } = string.Empty;
    public string LoginPassword { get; set; } = string.Empty;
    public string NewPassword { get; set; } = string.Empty;

    /// <summary>
    /// Overwrites the empty-string defaults with the three arguments; a null argument is stored as
    /// null.
    /// </summary>
    public UpdateAccountPasswordRequest(string token, string loginAccountName, string loginPassword, string newPassword) : base(token) {
        LoginAccountName = loginAccountName;
        LoginPassword = loginPassword;
        NewPassword = newPassword;
    }
}
