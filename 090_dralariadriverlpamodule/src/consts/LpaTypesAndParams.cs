/*
 * Holds string constants for object types and parameter keys. LpaTypes is public, and its values
 * all start with AX_LPA, with ROOT being that bare prefix. LpaParams is internal, so only this
 * assembly reads these keys.
 */
namespace dralaria.driver.lpa.module.consts;

public static class LpaTypes
{
    public const string ROOT = "AX_LPA";
    public const string SERVER = "AX_LPA_SERVER";
    public const string TERMINAL = "AX_LPA_TERMINAL";
    public const string PANEL = "AX_LPA_PANEL";
    public const string ZONE = "AX_LPA_ZONE";
}

/// <summary>
/// Keys for connection settings, object identity, state and server version values.
/// </summary>
internal static class LpaParams
{
    internal const string SERVER_ADDRESS = "param_server_address";
    internal const string SERVER_PORT = "param_server_port";
    internal const string USERNAME = "param_username";
    internal const string PASSWORD = "password";
    internal const string PATH_TO_FILES = "param_path_to_files";
    /// <summary>
    /// Pairs with LPA_OBJECT_ID to record an object's parent alongside its own id.
    /// </summary>
    internal const string LPA_PARENT_OBJECT_ID = "param_lpa_parent_object_id";
    internal const string LPA_OBJECT_ID = "param_lpa_object_id";
    internal const string NAME = "param_lpa_object_name";
    internal const string STATE = "param_lpa_object_state";
    internal const string INTERNALTYPE = "param_lpa_internaltype";
    internal const string IP_ADDRESS = "param_lpa_ip_address";
    internal const string TASK = "param_lpa_terminal_task";
    internal const string MEMBER = "param_lpa_object_member";
    internal const string IS_BUSY = "param_lpa_object_is_busy";
    /// <summary>
    /// The three version keys hold separate values, one per named component.
    /// </summary>
    internal const string SDK_VERSION = "param_sdk_version";
    internal const string SIP_VERSION = "param_sip_version";
    internal const string NAS_VERSION = "param_nas_version";
}
