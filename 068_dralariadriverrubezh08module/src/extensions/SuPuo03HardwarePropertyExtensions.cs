/*
 * Reads the PUO03 unit's display and button options from its Settings and assembles them into a
 * RubezhSuPuo03 transport object. Byte getters cover work mode, backlight mode and zone status,
 * and bool getters cover three display switches. Four function-button slots each have a function
 * byte and a program-number byte. ToDto performs one Settings lookup per field, after the common
 * header fields, and keeps no state.
 */
using System;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.extension;

namespace dralaria.driver.rubezh_08.module.extensions
{
    internal static class SuPuo03HardwarePropertyExtensions
    {
        /// <summary>
        /// Mode values stay raw bytes with 0 passed as the second argument; any byte stored under
        /// the key passes through unchanged.
        /// </summary>
        public static byte GetWorkMode(this ISuPuo03Unit unit) => unit.Settings.Get<byte>("su_puo03_work_mode", 0);
        public static byte GetBacklightMode(this ISuPuo03Unit unit) => unit.Settings.Get<byte>("su_puo03_backlight_mode", 0);
        /// <summary>
        /// The three bool switches are read independently, and none of them affects how another is
        /// read.
        /// </summary>
        public static bool GetZoneListDisable(this ISuPuo03Unit unit) => unit.Settings.Get<bool>("su_puo03_zone_list_disable", false);
        public static bool GetDisplayAlarmMsg(this ISuPuo03Unit unit) => unit.Settings.Get<bool>("su_puo03_display_alarm_msg", false);
        public static bool GetWithoutMenu(this ISuPuo03Unit unit) => unit.Settings.Get<bool>("su_puo03_without_menu", false);
        public static byte GetZoneStatus(this ISuPuo03Unit unit) => unit.Settings.Get<byte>("su_puo03_zone_status", 0);
        /// <summary>
        /// Buttons 1 to 4 each use two keys: su_puo03_functionN and
        /// su_puo03_functionN_rsprogram_number.
        /// </summary>
        public static byte GetFunction1(this ISuPuo03Unit unit) => unit.Settings.Get<byte>("su_puo03_function1", 0);
        public static byte GetFunction1RsprogramNumber(this ISuPuo03Unit unit) => unit.Settings.Get<byte>("su_puo03_function1_rsprogram_number", 0);
        public static byte GetFunction2(this ISuPuo03Unit unit) => unit.Settings.Get<byte>("su_puo03_function2", 0);
        public static byte GetFunction2RsprogramNumber(this ISuPuo03Unit unit) => unit.Settings.Get<byte>("su_puo03_function2_rsprogram_number", 0);
        public static byte GetFunction3(this ISuPuo03Unit unit) => unit.Settings.Get<byte>("su_puo03_function3", 0);
        public static byte GetFunction3RsprogramNumber(this ISuPuo03Unit unit) => unit.Settings.Get<byte>("su_puo03_function3_rsprogram_number", 0);
        public static byte GetFunction4(this ISuPuo03Unit unit) => unit.Settings.Get<byte>("su_puo03_function4", 0);
        public static byte GetFunction4RsprogramNumber(this ISuPuo03Unit unit) => unit.Settings.Get<byte>("su_puo03_function4_rsprogram_number", 0);

        /// <summary>
        /// Function bytes go to FunctionButtonN, while program numbers go to FunctionNRsNumber, so
        /// getter names and DTO member names differ. Match the digits when editing.
        /// </summary>
        public static RubezhSuPuo03 ToDto(this ISuPuo03Unit unit) => new()
        {
            HardwareType = unit.GetHardwareType(),
            Serial = unit.GetSerial(),
            Version = unit.GetVersion(),
            Subversion = unit.GetSubversion(),
            HardwareFlags = unit.GetHardwareFlags(),
            WorkMode = unit.GetWorkMode(),
            BacklightMode = unit.GetBacklightMode(),
            ZoneListDisable = unit.GetZoneListDisable(),
            DisplayAlarmMsg = unit.GetDisplayAlarmMsg(),
            WithoutMenu = unit.GetWithoutMenu(),
            ZoneStatus = unit.GetZoneStatus(),
            FunctionButton1 = unit.GetFunction1(),
            FunctionButton2 = unit.GetFunction2(),
            FunctionButton3 = unit.GetFunction3(),
            FunctionButton4 = unit.GetFunction4(),
            Function1RsNumber = unit.GetFunction1RsprogramNumber(),
            Function2RsNumber = unit.GetFunction2RsprogramNumber(),
            Function3RsNumber = unit.GetFunction3RsprogramNumber(),
            Function4RsNumber = unit.GetFunction4RsprogramNumber()
        };
    }
}
