/*
 * Exposes the R020 unit's own settings as typed getters and combines them with the common header
 * fields into a RubezhSuR020 transport object. Each getter reads one su_r020_ key from the unit's
 * Settings. ToDto therefore does one lookup per field and keeps no state of its own.
 */
using System;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.extension;

namespace dralaria.driver.rubezh_08.module.extensions
{
    internal static class R020HardwarePropertyExtensions
    {
        /// <summary>
        /// Each getter passes the key and a second literal (false or 0) to Get. The key strings are
        /// the only link to the stored values, so renaming one reads a different entry.
        /// </summary>
        public static bool GetEBlockChanged(this ISuR020Unit unit) => unit.Settings.Get<bool>("su_r020_e_block_changed", false);
        public static bool GetUserConfigLoad(this ISuR020Unit unit) => unit.Settings.Get<bool>("su_r020_user_config_load", false);
        public static byte GetEBlock(this ISuR020Unit unit) => unit.Settings.Get<byte>("su_r020_e_block", 0);
        public static byte GetFunction1(this ISuR020Unit unit) => unit.Settings.Get<byte>("su_r020_function1", 0);
        public static byte GetFunction1RsprogramNumber(this ISuR020Unit unit) => unit.Settings.Get<byte>("su_r020_function1_rsprogram_number", 0);
        public static byte GetFunction2(this ISuR020Unit unit) => unit.Settings.Get<byte>("su_r020_function2", 0);
        public static byte GetFunction2RsprogramNumber(this ISuR020Unit unit) => unit.Settings.Get<byte>("su_r020_function2_rsprogram_number", 0);
        /// <summary>
        /// Function bytes and their program-number bytes go to separate DTO members:
        /// Function1/Function2 and Function1RsNumber/Function2RsNumber. Each is filled from its own
        /// key.
        /// </summary>
        public static RubezhSuR020 ToDto(this ISuR020Unit unit) => new()
        {
            HardwareType = unit.GetHardwareType(),
            Serial = unit.GetSerial(),
            Version = unit.GetVersion(),
            Subversion = unit.GetSubversion(),
            HardwareFlags = unit.GetHardwareFlags(),
            EBlockChanged = unit.GetEBlockChanged(),
            UserConfigLoad = unit.GetUserConfigLoad(),
            EBlock = unit.GetEBlock(),
            Function1 = unit.GetFunction1(),
            Function2 = unit.GetFunction2(),
            Function1RsNumber = unit.GetFunction1RsprogramNumber(),
            Function2RsNumber = unit.GetFunction2RsprogramNumber()
        };
    }
}
