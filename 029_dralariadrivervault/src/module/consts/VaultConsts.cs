/*
 * Holds the driver's fixed values: identity strings, command names, setting names, device type
 * names and the logging event id. Only the four device type names are public; everything else is
 * visible inside this assembly alone.
 */
namespace dralaria.driver.vault.module.consts
{
    public static class VaultConsts
    {
        internal const string VAULT_BRAND = "ASSA-ABLOY";
        internal const string VAULT_MODEL = "VAULT-NEXT";
        internal const string VAULT_VERSION = "1.0.0";
        internal const string VAULT_ASMNAME = "dralaria.driver.vault";
        internal const string VAULT_SERVICEOWNER = "VAULT_ROOT";

        /// <summary>
        /// nameof makes each value equal its own name, so CONNECT is "CONNECT".
        /// </summary>
        internal const string CONNECT = nameof(CONNECT);
        internal const string DISCONNECT = nameof(DISCONNECT);
        internal const string DEFAULT_STATE = nameof(DEFAULT_STATE);
        internal const string SYS_INFO = nameof(SYS_INFO);

        /// <summary>
        /// Passed as the event id of every log call in VaultClient.
        /// </summary>
        internal const int LogId = 162;
        internal const string URL = "ip_server";
        internal const string USERNAME = "login_vault";
        internal const string PASSWORD = "password";
        internal const string GRANT_TYPE = "grant_type";

        public const string VAULT_DEVICE = nameof(VAULT_DEVICE);
        public const string VAULT_ACCESS_POINT = nameof(VAULT_ACCESS_POINT);
        public const string VAULT_INPUT = nameof(VAULT_INPUT);
        public const string VAULT_OUTPUT = nameof(VAULT_OUTPUT);

        internal const string TIME = "time";
    }
}
