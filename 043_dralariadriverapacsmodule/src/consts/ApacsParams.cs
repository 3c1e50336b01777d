/*
 * Gathers string keys that name parameters, grouped into APACS server connection settings,
 * RabbitMq connection settings with a feature profile, object attributes, and network and status
 * fields.
 */
namespace dralaria.driver.apacs.module.consts;

internal static class ApacsParams
{
    internal const string SERVER_ADDRESS = "param_address";
    internal const string SERVER_PORT = "param_port";
    internal const string LOGIN = "param_login";
    internal const string PASSWORD = "password";

    /// <summary>
    /// RabbitMq keys share a rabbit_param_ prefix, which sets them apart from the server's param_
    /// keys.
    /// </summary>
    internal const string RABBIT_HOST = "rabbit_param_host";
    internal const string RABBIT_LOGIN = "rabbit_param_login";
    internal const string RABBIT_PASSWORD = "rabbit_param_password";
    internal const string RABBIT_PORT = "rabbit_param_port";
    internal const string FEATURE_PROFILE = "param_feature_profile";

    internal const string SYS_ID = "param_sys_addr_id";
	internal const string CLASS_ID = "param_str_class_id";
    internal const string NAME = "param_str_name";
    internal const string DESCRIPTION = "param_str_desc";
    internal const string ALIAS = "param_str_alias";
    internal const string CREATE_TIME = "param_dt_create_time";
    internal const string MODIFY_TIME = "param_dt_last_modify_time";
    internal const string SITE_ID = "param_n_site_id";

    internal const string IP_NAME = "param_str_ip_name";
    internal const string PORT_NAME = "param_str_ip_port_name";
    internal const string PC_ID = "param_w_pc_id";
    /// <summary>
    /// Like PASSWORD, this key lacks the param_ prefix that the other keys share.
    /// </summary>
    internal const string CURRENT_STATUS = "bCurrStatus";

    /// <summary>
    /// Has the same value as CLASS_ID, so both constants name one parameter key.
    /// </summary>
    internal const string APACS_TYPE = "param_str_class_id";
}
