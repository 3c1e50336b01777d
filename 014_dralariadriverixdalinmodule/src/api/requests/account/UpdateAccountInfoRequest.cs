/*
 * Reuses every field of the add-account request, adds SubAccountID, and overrides Url to the
 * update path.
 */
namespace dralaria.driver.ixdalin.module.api.requests.account;

public record UpdateAccountInfoRequest : AddAccountInfoRequest {
    public override string Url => "/Api/Account/UpdateAccountInfo";

    public UpdateAccountInfoRequest(string token) : base(token) { }

    public int SubAccountID { get; set; }
}
