/*
 * Constants for the driver's brand, model and assembly name, plus the event id used for its log
 * entries.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.satel2.module.consts
{
    public static class DriverConst
    {
        //CORE
        public const string BRAND = "Satel";
        public const string MODEL = "Panel";
        public const string ASM = "dralaria.driver.satel2";

        /// <summary>
        /// Expression-bodied, so each read builds a new EventId.
        /// </summary>
        internal static EventId LogID => new(118, "satel2");
    }
}
