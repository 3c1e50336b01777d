/*
 * Reads the SKU01 unit's two function-button slots and its IP address from its Settings and builds
 * a RubezhSuSku01 transport object. Unlike the other fields, the address is parsed inside ToDto,
 * so ToDto can throw instead of returning.
 */
using System.Net;

using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.extension;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.rubezh_08.module.extensions
{
    internal static class SuSku01HardwarePropertyExtensions
    {
        public static byte GetFunction1(this ISuSku01Unit unit) => unit.Settings.Get<byte>("su_sku01_function1", 0);
        public static byte GetFunction1RsprogramNumber(this ISuSku01Unit unit) => unit.Settings.Get<byte>("su_sku01_function1_rsprogram_number", 0);
        public static byte GetFunction2(this ISuSku01Unit unit) => unit.Settings.Get<byte>("su_sku01_function2", 0);
        public static byte GetFunction2RsprogramNumber(this ISuSku01Unit unit) => unit.Settings.Get<byte>("su_sku01_function2_rsprogram_number", 0);
        public static string GetIpAddress(this ISuSku01Unit unit) => unit.Settings.Get<string>("su_sku01_ip_address", "0.0.0.0");
        /// <summary>
        /// IPAddress.TryParse accepts IPv4 and IPv6 text, including short IPv4 forms such as "1",
        /// which becomes 0.0.0.1. A null or unparsable string raises CoreException with
        /// FailToExtractDocument, and no DTO is produced.
        /// </summary>
        public static RubezhSuSku01 ToDto(this ISuSku01Unit unit) => new()
        {
            HardwareType = unit.GetHardwareType(),
            Serial = unit.GetSerial(),
            Version = unit.GetVersion(),
            Subversion = unit.GetSubversion(),
            HardwareFlags = unit.GetHardwareFlags(),
            Function1 = unit.GetFunction1(),
            Function2 = unit.GetFunction2(),
            Function1RsNumber = unit.GetFunction1RsprogramNumber(),
            Function2RsNumber = unit.GetFunction2RsprogramNumber(),
            Ip = IPAddress.TryParse(unit.GetIpAddress(), out IPAddress? value) ?
                value : throw new CoreException("Failed to parse ip address of SKU01", primitives.CoreError.FailToExtractDocument),
        };
    }
}
