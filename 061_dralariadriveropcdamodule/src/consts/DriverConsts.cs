/*
 * Holds the driver's fixed identity strings and builds a logging EventId whose name joins brand
 * and model.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.opc.da.module.consts
{
    internal static class DriverConsts
    {
        public const string BRAND = "Generic-protocols";//1.protocol 2.companyname
        public const string MODEL = "OPC-DA";
        public const string VERSION = "1.0.0";
        /// <summary>
        /// Builds a new EventId with id 106 on each read, named LOG_NAME, which is
        /// "Generic-protocols.OPC-DA".
        /// </summary>
        public static EventId LogId => new EventId(106, LOG_NAME);

        public const string ASM = "dralaria.driver.opc.da";
        public const string LOG_NAME = BRAND + "." + MODEL;
    }
}
