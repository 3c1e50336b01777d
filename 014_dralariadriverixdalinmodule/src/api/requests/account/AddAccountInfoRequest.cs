/*
 * Request to add a sub-account, carrying the login account's credentials along with the new
 * sub-account's name, password and four edit permissions.
 */
namespace dralaria.driver.ixdalin.module.api.requests.account;

public record AddAccountInfoRequest : BaseRequest {
    public override string Url => "/Api/Account/AddAccountInfo";

    public AddAccountInfoRequest(string token) : base(token) { }

    public string LoginAccountName { get; set; } = string.Empty;
    public string LoginPassword { get; set; } = string.Empty;
    public string SubAccountName { get; set; } = string.Empty;
    public string SubPassword { get; set; } = string.Empty;
    /// <summary>
    /// All four permission flags start false, so a sub-account gets none unless they are set.
    /// </summary>
    public bool SubCanEditPersonnel { get; set; } = false;
    public bool SubCanEditDevice { get; set; } = false;
    public bool SubCanEditAccount { get; set; } = false;
    public bool SubCanEditCardFormat { get; set; } = false;
}
