/*
 * Adds no fields of its own, only the token for BaseRequest and the account-info query path.
 */
namespace dralaria.driver.ixdalin.module.api.requests.account;

public record AccountInfosQueryRequest : BaseRequest {
    public override string Url => "/Api/Account/QueryAccountInfos";

    public AccountInfosQueryRequest(string token) : base(token) { }
}
