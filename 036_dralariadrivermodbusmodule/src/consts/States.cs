/*
 * State names, each equal to its constant's name via nameof; CONNECTED and DISCONNECTED carry the
 * same strings as in Events.
 */
namespace dralaria.driver.modbus.module.consts
{
    public static class States
    {
        public const string UNKNOWN = nameof(UNKNOWN);
        public const string CONNECTED = nameof(CONNECTED);
        public const string DISCONNECTED = nameof(DISCONNECTED);
        public const string ENABLED = nameof(ENABLED);
        public const string DISABLED = nameof(DISABLED);
        public const string NORMAL = nameof(NORMAL);
        public const string ALARM = nameof(ALARM);
    }
}
