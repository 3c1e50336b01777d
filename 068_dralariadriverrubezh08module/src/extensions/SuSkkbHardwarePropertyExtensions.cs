/*
 * Reads the SKKB unit's check-time byte and two bool switches from its Settings. It copies them,
 * after the common header fields, into a RubezhSuSkkb transport object, with one lookup per field.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.extension;

namespace dralaria.driver.rubezh_08.module.extensions
{
    internal static class SuSkkbHardwarePropertyExtensions
    {
        /// <summary>
        /// CheckTime is a byte, so whatever it counts, it spans 0 to 255. The literal 0 is passed
        /// as the second argument.
        /// </summary>
        public static byte GetCheckTime(this ISuSkkbUnit unit) => unit.Settings.Get<byte>("su_skkb_check_time", 0);
        public static bool GetCheckEventReg(this ISuSkkbUnit unit) => unit.Settings.Get<bool>("su_skkb_check_event_reg", false);
        public static bool GetSoundDisable(this ISuSkkbUnit unit) => unit.Settings.Get<bool>("su_skkb_sound_disable", false);
        public static RubezhSuSkkb ToDto(this ISuSkkbUnit unit) => new()
        {
            HardwareType = unit.GetHardwareType(),
            Serial = unit.GetSerial(),
            Version = unit.GetVersion(),
            Subversion = unit.GetSubversion(),
            HardwareFlags = unit.GetHardwareFlags(),
            CheckTime = unit.GetCheckTime(),
            CheckEventReg = unit.GetCheckEventReg(),
            SoundDisable = unit.GetSoundDisable()
        };
    }
}
