/*
 * Internal string keys for external device verification: the wait time and keys for each case,
 * namely random checks, time or place violations by visitors or staff, visitor or staff passes,
 * visitor start and no response.
 */
namespace dralaria.driver.perco.module.consts;
internal static class ExternalDeviceParam
{
    internal const string WAIT_VERIFY_EXT_DEV_TIME = "wait_verify_ext_dev_time";
    internal const string VERIFY_EXT_DEV_RANDOM = "verify_ext_dev_random";
    internal const string VERIFY_EXT_DEV_TIME_VIOLATION_VISITOR = "verify_ext_dev_time_violation_visitor";
    internal const string VERIFY_EXT_DEV_PLACE_VIOLATION_VISITOR = "verify_ext_dev_place_violation_visitor";
    internal const string VERIFY_EXT_DEV_TIME_VIOLATION_STAFF = "verify_ext_dev_time_violation_staff";
    internal const string VERIFY_EXT_DEV_PLACE_VIOLATION_STAFF = "verify_ext_dev_place_violation_staff";
    internal const string VERIFY_EXT_DEV_PASS_VISITOR = "verify_ext_dev_pass_visitor";
    internal const string VERIFY_EXT_DEV_PASS_STAFF = "verify_ext_dev_pass_staff";
    internal const string VERIFY_EXT_DEV_VISITOR_START = "verify_ext_dev_visitor_start";
    internal const string VERIFY_EXT_DEV_NO_RESPONSE = "verify_ext_dev_no_response";
}
