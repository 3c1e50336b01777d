/*
 * Reads the SKVA01 unit's baud-rate and sensor-count bytes from its Settings. It copies them,
 * after the common header fields, into a RubezhSuSkva01 transport object.
 */
using System;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.extension;

namespace dralaria.driver.rubezh_08.module.extensions
{
    internal static class SuSkva01HardwarePropertyExtensions
    {
        /// <summary>
        /// Baudrate is a single byte, so it cannot hold a literal rate such as 9600; it is passed
        /// through unchanged.
        /// </summary>
        public static byte GetBaudrate(this ISuSkva01Unit unit) => unit.Settings.Get<byte>("su_skva01_baudrate", 0);
        public static byte GetSensorCount(this ISuSkva01Unit unit) => unit.Settings.Get<byte>("su_skva01_sensor_count", 0);
        public static RubezhSuSkva01 ToDto(this ISuSkva01Unit unit) => new()
        {
            HardwareType = unit.GetHardwareType(),
            Serial = unit.GetSerial(),
            Version = unit.GetVersion(),
            Subversion = unit.GetSubversion(),
            HardwareFlags = unit.GetHardwareFlags(),
            Baudrate = unit.GetBaudrate(),
            SensorCount = unit.GetSensorCount(),
        };
    }
}
