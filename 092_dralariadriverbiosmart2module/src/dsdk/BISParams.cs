/*
 * Declares BISParams, whose nested enum names numeric system parameter keys 0 to 12. A key's
 * number is the member's int value, so turning a key into a number, or a number back into a key,
 * needs a cast.
 */
namespace dralaria.driver.biosmart2.module.dsdk;

public class BISParams
{
    public enum SystemParametersKeys
    {
        SYS_KEY_USER_MAX = 0,
        SYS_KEY_APB = 1,
        SYS_KEY_FPMATH_MIN_QUALITY = 2,
        SYS_KEY_FPMATH_FAR = 3,
        SYS_KEY_FPMATH_FAST_MODE = 4,
        SYS_KEY_FPMATH_IDENT_TIMEOUT = 5,
        SYS_KEY_FPMATH_THREAD_MODE = 6,
        SYS_KEY_SEND_AREA_USERS = 7,
        SYS_KEY_PVMATH_USE_AUTOFAR = 8,
        SYS_KEY_PVMATH_USE_PRESELECT = 9,
        SYS_KEY_PVMATH_VERSION = 10,
        SYS_KEY_FACEMATH_PRESELECT_MATCH_SCORE = 11,

        /* Для APB */
        SYS_KEY_APB_DROP_TIME = 12
    }
}
