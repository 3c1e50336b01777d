/*
 * Parameter key constants grouped into root, area, zone and panel. Every key is lowercase and
 * starts with an underscore, unlike the command and event names. Root holds encryption credentials
 * and a TCP address and port, and panel holds an IP, an update interval, credentials and _use.
 */
namespace dralaria.driver.vanderbilt;

internal static class Params
{
    internal static class Root
    {
        internal const string ENCRYPT_USER = "_encrypt_user";
        internal const string ENCRYPT_PASSWORD = "_encrypt_password";
        internal const string RCT_TCP_IP = "_rct_tcp_ip";
        internal const string RCT_TCP_PORT = "_rct_tcp_port";
    }
    
    internal static class Area
    {
        internal const string AREA_ID = "_area_id";
    }
    
    
    internal static class Zone
    {
        internal const string ZONE_ID = "_zone_id";
    }
    
    internal static class Panel
    {
        internal const string IP = "_ip";
        internal const string UPDATE_STATE_INTERVAL = "_update_state_interval";
        internal const string USE = "_use";
        internal const string USERNAME = "_username";
        internal const string PASSWORD = "_password";
    }
}
