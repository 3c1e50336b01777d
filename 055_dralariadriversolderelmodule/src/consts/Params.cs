/*
 * Setting keys for units. Branch and Door read the same keys through identical string literals, so
 * changing a value here must be mirrored there.
 */
namespace dralaria.driver.solderel.module.consts;

internal static class Params
{
    internal const string API_ID = "api_id";
    internal const string API_NAME = "api_name";
    internal const string COMPANY_ID = "company_id";
    internal const string COMPANY_NAME = "company_name";
    internal const string BRANCH_ID = "branch_id";
    internal const string BRANCH_NAME = "branch_name";
    internal const string IP_ADDRESS = "ip_address";
    internal const string MAC = "mac";
}
