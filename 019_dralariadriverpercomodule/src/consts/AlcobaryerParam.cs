/*
 * Internal string keys for an alcobaryer: its address, name and protocol, the verification wait
 * time, and keys for the random, visitor, staff, visitor-start and no-response verification cases.
 */
namespace dralaria.driver.perco.module.consts;
internal static class AlcobaryerParam
{
    /// <summary>
    /// The value ends in "_ip_address", unlike ReaderParams.ALCOBARYER_ADDRESS
    /// ("alcobaryer_address"), so the two are different keys.
    /// </summary>
    internal const string ALCOBARYER_ADDRESS = "alcobaryer_ip_address";
    internal const string ALCOBARYER_NAME = "alcobaryer_name";
    internal const string ALCOBARYER_PROTOCOL = "alcobaryer_protocol";
    internal const string WAIT_VERIFY_ALCOBARYER_TIME = "wait_verify_alcobaryer_time";
    internal const string VERIFY_ALCOBARYER_RANDOM = "verify_alcobaryer_random";
    internal const string VERIFY_ALCOBARYER_PASS_VISITOR = "verify_alcobaryer_pass_visitor";
    internal const string VERIFY_ALCOBARYER_PASS_STAFF = "verify_alcobaryer_pass_staff";
    internal const string VERIFY_ALCOBARYER_VISITOR_START = "verify_alcobaryer_visitor_start";
    internal const string VERIFY_ALCOBARYER_NO_RESPONSE = "verify_alcobaryer_no_response";
}
