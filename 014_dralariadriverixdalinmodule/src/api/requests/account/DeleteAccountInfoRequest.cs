/*
 * Request to delete the sub-account given by SubAccountID, sending the login credentials with it.
 */
namespace dralaria.driver.ixdalin.module.api.requests.account;

public record DeleteAccountInfoRequest : BaseRequest {
    public override string Url => "/Api/Account/DeleteAccountInfo";

    public DeleteAccountInfoRequest(string token) : base(token) { }

    public string LoginAccountName { get; set; } = string.Empty;
    public string LoginPassword { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to 0 if never set.
    /// </summary>
    public int SubAccountID { get; set; }
}
