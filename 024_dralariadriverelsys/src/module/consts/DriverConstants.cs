/*
 * Declares fixed identity strings for the driver and one logging event id.
 */
using Microsoft.Extensions.Logging;


namespace dralaria.driver.elsys.module.consts
{
    public static class DriverConstants
    {
        #region Common
        internal const string BRAND = "TwinPro";
        internal const string MODEL = "Elsys";
        internal const string SERVICEOWNER = "AX_ELSYS2";
        internal const string ASMNAME = "dralaria.driver.elsys";
        /// <summary>
        /// Event id 163 takes MODEL as its name.
        /// </summary>
        internal static readonly EventId LOG_ID = new(163, MODEL);
        #endregion Common

    }
}
