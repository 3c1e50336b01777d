/*
 * Defines the driver's identity constants (brand, model, assembly name, version, connection
 * timeout, log event id) and the state ids used on units. It also maps state ids to numeric state
 * codes and back.
 */
using Microsoft.Extensions.Logging;
using dralaria.driver.biosmart2.module.exceptions;

namespace dralaria.driver.biosmart2.module.consts
{
    public static class DriverConsts
    {
        public const string BRAND = "BioSmart";

        public const string MODEL = "BioSmart";

        public const string ASM = "dralaria.driver.biosmart2";

        public const string VERSION = "1.0.0";

        public const ushort CONNECTION_TIMEOUT = 7;

        /// <summary>
        /// Expression-bodied, so each read builds a new EventId with id 160.
        /// </summary>
        internal static EventId LogId => new(160, "BioSmart");

        internal const int UNKNOWN_ACTION_ERROR_CODE = 9999;
    }

    internal static class DriverStates
    {
        internal const string CONNECTED = "STATE_CONNECTED";

        internal const string DISCONNECTED = "STATE_DISCONNECTED";

        internal const string OPENED = "STATE_OPENED";

        internal const string CLOSED = "STATE_CLOSED";

        internal const string UNKNOWN = "STATE_UNKNOWN";

        internal const string ADDED = "STATE_ADDED";

        internal const string HIGH_LEVEL = "STATE_HIGH_LEVEL";

        internal const string LOW_LEVEL = "STATE_LOW_LEVEL";

        /// <summary>
        /// Any id not listed falls to 0, the same code as UNKNOWN. ADDED maps to 0xFF (255), not to
        /// the next number 7. For example, "STATE_OPENED" gives 2.
        /// </summary>
        internal static int GetStateCodeById(string stateId) =>
            stateId switch
            {
                UNKNOWN => 0,
                CLOSED => 1,
                OPENED => 2,
                CONNECTED => 3,
                DISCONNECTED => 4,
                LOW_LEVEL => 5,
                HIGH_LEVEL => 6,
                ADDED => 0xFF,
                _ => 0,
            };

        /// <summary>
        /// Inverse of GetStateCodeById. Any code not listed, such as 7, returns UNKNOWN, so 2 gives
        /// back "STATE_OPENED" and 7 gives "STATE_UNKNOWN".
        /// </summary>
        internal static string GetIdByStateCode(int code) =>
            code switch
            {
                0 => UNKNOWN,
                1 => CLOSED,
                2 => OPENED,
                3 => CONNECTED,
                4 => DISCONNECTED,
                5 => LOW_LEVEL,
                6 => HIGH_LEVEL,
                0xFF => ADDED,
                _ => UNKNOWN,
            };
    }
}
