/*
 * Event name constants. Each value equals its identifier, and CONNECTED, DISCONNECTED and ERROR
 * hold the same text as the matching States constants.
 */
namespace dralaria.driver.peridect_plus.module.consts;

static class Events
{
    internal const string CONNECTED = "CONNECTED";
    internal const string DISCONNECTED = "DISCONNECTED";
    internal const string ERROR = "ERROR";
    internal const string CMND_EXECUTED = "CMND_EXECUTED";
    internal const string CMND_FAILED = "CMND_FAILED";
}
