/*
 * Fixed identity values for the driver, plus a logging event id built from two of them.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.biosmart.module.consts {
    /// <summary>
    /// Constatns info used in BioSmart device driver.
    /// </summary>
    internal static class BiosmartConsts {
        internal const int BIOSMART_LOG_ID = 130;
        internal const string BRAND = "BioSmart";
        internal const string MODEL = "SmartHub";
        internal const string VERSION = "1.0.0";
        internal const string ASM_NAME = "dralaria.driver.biosmart";

        /// <summary>
        /// Creates a fresh EventId on every read, with id 130 and name BioSmart.
        /// </summary>
        internal static EventId LogId => new EventId(BIOSMART_LOG_ID, BRAND);
    }
}
