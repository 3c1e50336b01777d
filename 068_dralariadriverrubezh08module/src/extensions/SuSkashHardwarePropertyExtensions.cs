/*
 * Reads the SKASH unit's line-break registration flag and relay-control byte from its Settings. It
 * copies them, after the common header fields, into a RubezhSuSkash transport object.
 */
using System;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.extension;

namespace dralaria.driver.rubezh_08.module.extensions
{
    internal static class SuSkashHardwarePropertyExtensions
    {
        public static bool GetBreakLineReg(this ISuSkashUnit unit) => unit.Settings.Get<bool>("su_skash_break_line_reg", false);
        /// <summary>
        /// RelayControl stays a raw byte, with 0 passed as the second argument; no mapping to named
        /// values happens here.
        /// </summary>
        public static byte GetRelayControl(this ISuSkashUnit unit) => unit.Settings.Get<byte>("su_skash_relay_control", 0);
        public static RubezhSuSkash ToDto(this ISuSkashUnit unit) => new()
        {
            HardwareType = unit.GetHardwareType(),
            Serial = unit.GetSerial(),
            Version = unit.GetVersion(),
            Subversion = unit.GetSubversion(),
            HardwareFlags = unit.GetHardwareFlags(),
            BreakLineReg = unit.GetBreakLineReg(),
            RelayControl = unit.GetRelayControl()
        };
    }
}
