/*
 * Internal string keys for remote controller verification: the wait time and keys for random
 * checks, time or place violations by visitors or staff, visitor or staff passes, and visitor
 * start.
 */
namespace dralaria.driver.perco.module.consts;
internal static class RemoteControllerParam
{
    internal const string WAIT_VERIFY_RC_TIME = "wait_verify_rc_time";
    internal const string VERIFY_RC_RANDOM = "verify_rc_random";
    internal const string VERIFY_RC_TIME_VIOLATION_VISITOR = "verify_rc_time_violation_visitor";
    internal const string VERIFY_RC_PLACE_VIOLATION_VISITOR = "verify_rc_place_violation_visitor";
    internal const string VERIFY_RC_TIME_VIOLATION_STAFF = "verify_rc_time_violation_staff";
    internal const string VERIFY_RC_PLACE_VIOLATION_STAFF = "verify_rc_place_violation_staff";
    internal const string VERIFY_RC_PASS_VISITOR = "verify_rc_pass_visitor";
    internal const string VERIFY_RC_PASS_STAFF = "verify_rc_pass_staff";
    /// <summary>
    /// Unlike ExternalDeviceParam and AlcobaryerParam, there is no no-response key here.
    /// </summary>
    internal const string VERIFY_RC_VISITOR_START = "verify_rc_visitor_start";
}
