/*
 * VEC_OK is 0, codes 1 to 10 name failures, and VEC_UNKNOWN sits apart at 250.
 */
namespace dralaria.driver.honeywell.module.consts;

public enum VistaCalErrorCode
{
    VEC_OK = 0,
    VEC_GOTOFAILED = 1,
    VEC_USERCODE_INVALID = 2,
    VEC_PARTITIONNO_INVALID = 3,
    VEC_ZONENO_INVALID = 4,
    VEC_ZONESTATUS_INVALID = 5,
    VEC_BYPASS_NUM_INVALID = 6,
    VEC_KEYPADCHAR_NOACK = 7,
    VEC_IPMODE_FAIL = 8,
    VEC_HEARTBEAT_FAIL = 9,
    VEC_SLAVE_SERVER_FAIL = 10,
    VEC_UNKNOWN = 250
}
