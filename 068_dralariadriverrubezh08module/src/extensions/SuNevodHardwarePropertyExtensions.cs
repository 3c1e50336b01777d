/*
 * Reads the Nevod unit's type byte and six per-channel scale bytes from its Settings. It copies
 * them, after the common header fields, into a RubezhSuNevod transport object. Each value comes
 * from its own su_nevod_ key, with 0 passed as the second argument.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.extension;

namespace dralaria.driver.rubezh_08.module.extensions
{
    internal static class SuNevodHardwarePropertyExtensions
    {
        /// <summary>
        /// NevodType is passed through as a raw byte; no mapping to a named type happens here.
        /// </summary>
        public static byte GetNevodType(this ISuNevodUnit unit) => unit.Settings.Get<byte>("su_nevod_type", 0);
        public static byte GetChannel1Scale(this ISuNevodUnit unit) => unit.Settings.Get<byte>("su_nevod_channel1_scale", 0);
        public static byte GetChannel2Scale(this ISuNevodUnit unit) => unit.Settings.Get<byte>("su_nevod_channel2_scale", 0);
        public static byte GetChannel3Scale(this ISuNevodUnit unit) => unit.Settings.Get<byte>("su_nevod_channel3_scale", 0);
        public static byte GetChannel4Scale(this ISuNevodUnit unit) => unit.Settings.Get<byte>("su_nevod_channel4_scale", 0);
        public static byte GetChannel5Scale(this ISuNevodUnit unit) => unit.Settings.Get<byte>("su_nevod_channel5_scale", 0);
        public static byte GetChannel6Scale(this ISuNevodUnit unit) => unit.Settings.Get<byte>("su_nevod_channel6_scale", 0);

        /// <summary>
        /// Channel N's scale goes to ChannelNScale. The six getters share one shape and differ only
        /// in the digit in the key.
        /// </summary>
        public static RubezhSuNevod ToDto(this ISuNevodUnit unit) => new()
        {
            HardwareType = unit.GetHardwareType(),
            Serial = unit.GetSerial(),
            Version = unit.GetVersion(),
            Subversion = unit.GetSubversion(),
            HardwareFlags = unit.GetHardwareFlags(),
            NevodType = unit.GetNevodType(),
            Channel1Scale = unit.GetChannel1Scale(),
            Channel2Scale = unit.GetChannel2Scale(),
            Channel3Scale = unit.GetChannel3Scale(),
            Channel4Scale = unit.GetChannel4Scale(),
            Channel5Scale = unit.GetChannel5Scale(),
            Channel6Scale = unit.GetChannel6Scale()
        };
    }
}
