/*
 * Holds fixed identity strings for the OPC UA driver module, the log event id used by its error
 * logging, and a certificate folder under the application base directory.
 */
using System.IO;
using System;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.opc.ua.module.consts
{
    public static class DriverConsts
    {
        public const string BRAND = "Generic-protocols";
        public const string MODEL = "OPC-UA";
        public const string ASM = "dralaria.driver.opc.ua";
        public const string VERSION = "1.0.0";

        internal static EventId LogId { get => new EventId(135, "OpcUa"); }
        public static string CERTIFICATE_PATH = Path.Combine(AppContext.BaseDirectory, "data", "cert");
    }
}
