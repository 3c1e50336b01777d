/*
 * Setting keys, each a string beginning with param_. A second prefix splits them into two
 * families: the param_sh_ keys cover address, port, login, password, search, image, quality and
 * delay options, and the param_pj_ keys cover address, serial, firmware, access, direction,
 * temperature, try count and timing options.
 */
namespace dralaria.driver.biosmart.module.consts
{
    public static class BiosmartParams
    {
        /// <summary>
        /// Each value is param_ followed by the constant's name in lower case, so SH_IP gives
        /// param_sh_ip.
        /// </summary>
        internal const string SH_IP = "param_sh_ip";
        internal const string SH_PORT = "param_sh_port";
        internal const string SH_LOGIN = "param_sh_login";
        internal const string SH_PASSWORD = "param_sh_password";
        internal const string SH_NEED_SEARCH = "param_sh_need_search";
        internal const string SH_SAVE_IMAGES = "param_sh_save_images";
        internal const string SH_QUALITY = "param_sh_quality";
        /// <summary>
        /// The one exception to that rule: the value adds _enable after antispoofing.
        /// </summary>
        internal const string SH_ANTISPOOFING = "param_sh_antispoofing_enable";
        internal const string SH_DELAY_SUCCESS = "param_sh_delay_success";
        internal const string SH_DELAY_FAILED = "param_sh_delay_failed";
        internal const string PJ_IP = "param_pj_ip";
        internal const string PJ_SERIAL = "param_pj_serial";
        internal const string PJ_FIRMWARE = "param_pj_firmware";
        internal const string PJ_ACCESS_MODE = "param_pj_access_mode";
        internal const string PJ_DIRECTION = "param_pj_direction";
        internal const string PJ_TEMP_ENABLE = "param_pj_temp_enable";
        internal const string PJ_TEMP_MIN = "param_pj_temp_min";
        internal const string PJ_TEMP_MAX = "param_pj_temp_max";
        internal const string PJ_TEMP_COMPENSATION = "param_pj_temp_compensation";
        internal const string PJ_MEASURE_TRY_COUNT = "param_pj_measure_try_count";
        internal const string PJ_ACCESS_ON_FAIL = "param_pj_access_on_fail";
        internal const string PJ_OPEN_TIME = "param_pj_open_time";
        internal const string PJ_WAIT_PASS = "param_pj_wait_pass";
    }
}
