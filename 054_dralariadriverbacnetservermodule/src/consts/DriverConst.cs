/*
 * Holds the driver's fixed identity strings and the event id passed to the handler and repository
 * log calls.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bacnet_server.module.consts
{
    internal static class DriverConst
    {
        internal const string BRAND = "Generic-protocols";

        internal const string MODEL = "BACnet Server";

        internal const string VERSION = "1.0.0";

        internal const string ASM = "dralaria.driver.bacnet_server";

        /// <summary>
        /// Expression-bodied, so each read builds a new EventId 166.
        /// </summary>
        internal static EventId LOG_ID => new(166, nameof(dralaria.driver.bacnet_server));
    }
}
