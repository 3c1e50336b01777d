/*
 * String identifiers for device and driver states, grouped as connection status, driver lifecycle,
 * door or point states, and tamper and accumulator norm or alarm pairs.
 */
namespace dralaria.driver.beltano.models
{
    internal static class BeltanoStates
    {
        /// <summary>
        /// Being const, each string is copied into every use at compile time, so the text itself,
        /// such as "STATE_CONNECTED", is the identifier.
        /// </summary>
        internal const string UNKNOWN = "STATE_UNKNOWN";
        internal const string CONNECTED = "STATE_CONNECTED";
        internal const string DISCONNECTED = "STATE_DISCONNECTED";

        internal const string OK = "STATE_OK";
        internal const string MALFUNCTION = "STATE_MALFUNCTION";
        internal const string WRONG_DRIVER_TYPE = "STATE_WRONG_DRIVER_TYPE";
        internal const string ACTIVATING = "STATE_ACTIVATING";
        internal const string SHUTDOWNING = "STATE_SHUTDOWNING";
        internal const string SHUTDOWNED = "STATE_SHUTDOWNED";

        internal const string BLOCKED = "STATE_BLOCKED";
        internal const string UNBLOCKED = "STATE_UNBLOCKED";
        internal const string CLOSED = "STATE_CLOSED";
        internal const string OPENED = "STATE_OPENED";
        internal const string ARMED = "STATE_ARMED";
        internal const string DISARMED = "STATE_DISARMED";

        internal const string TAMPER_NORM = "STATE_TAMPER_NORM";
        internal const string TAMPER_ALARM = "STATE_TAMPER_ALARM";
        internal const string ACCUMULATOR_NORM = "STATE_ACCUMULATOR_NORM";
        internal const string ACCUMULATOR_ALARM = "STATE_ACCUMULATOR_ALARM";
    }
}
