/*
 * Reads the NCED02 unit's per-relay options from its Settings and packs them into a RubezhSuNced02
 * transport object. The unit has four relays, each described by the same three values: a byte for
 * the connection-lost state and two bools for short and break control. Keys follow the pattern
 * su_nced02_relayN_..., so relay N's getters differ only in N. ToDto reads the common header
 * fields, then builds one nested RubezhSuNced02Struct per relay from that relay's three getters.
 */
using System;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.extension;

namespace dralaria.driver.rubezh_08.module.extensions
{
    internal static class SuNced02HardwarePropertyExtensions
    {
        /// <summary>
        /// OnConnectLostState is kept as a raw byte, with 0 passed alongside the key. No range
        /// check is made here, so any stored byte reaches the DTO unchanged.
        /// </summary>
        public static byte GetRelay1OnConnectLostState(this ISuNced02Unit unit) => unit.Settings.Get<byte>("su_nced02_relay1_on_connect_lost_state", 0);
        /// <summary>
        /// The two Disable flags are read as independent bools; nothing here ties them to each
        /// other or to the relay's byte.
        /// </summary>
        public static bool GetRelay1ShortControlDisable(this ISuNced02Unit unit) => unit.Settings.Get<bool>("su_nced02_relay1_short_control_disable", false);
        public static bool GetRelay1BreakControlDisable(this ISuNced02Unit unit) => unit.Settings.Get<bool>("su_nced02_relay1_break_control_disable", false);
        /// <summary>
        /// Relays 2 to 4 repeat relay 1's three keys with only the relay number changed.
        /// </summary>
        public static byte GetRelay2OnConnectLostState(this ISuNced02Unit unit) => unit.Settings.Get<byte>("su_nced02_relay2_on_connect_lost_state", 0);
        public static bool GetRelay2ShortControlDisable(this ISuNced02Unit unit) => unit.Settings.Get<bool>("su_nced02_relay2_short_control_disable", false);
        public static bool GetRelay2BreakControlDisable(this ISuNced02Unit unit) => unit.Settings.Get<bool>("su_nced02_relay2_break_control_disable", false);
        public static byte GetRelay3OnConnectLostState(this ISuNced02Unit unit) => unit.Settings.Get<byte>("su_nced02_relay3_on_connect_lost_state", 0);
        public static bool GetRelay3ShortControlDisable(this ISuNced02Unit unit) => unit.Settings.Get<bool>("su_nced02_relay3_short_control_disable", false);
        public static bool GetRelay3BreakControlDisable(this ISuNced02Unit unit) => unit.Settings.Get<bool>("su_nced02_relay3_break_control_disable", false);
        public static byte GetRelay4OnConnectLostState(this ISuNced02Unit unit) => unit.Settings.Get<byte>("su_nced02_relay4_on_connect_lost_state", 0);
        public static bool GetRelay4ShortControlDisable(this ISuNced02Unit unit) => unit.Settings.Get<bool>("su_nced02_relay4_short_control_disable", false);
        public static bool GetRelay4BreakControlDisable(this ISuNced02Unit unit) => unit.Settings.Get<bool>("su_nced02_relay4_break_control_disable", false);
        /// <summary>
        /// Each relay struct is filled only from that relay's own getters. Because all four blocks
        /// have the same shape, a wrong digit in one getter call would silently copy another
        /// relay's value.
        /// </summary>
        public static RubezhSuNced02 ToDto(this ISuNced02Unit unit) => new()
        {
            HardwareType = unit.GetHardwareType(),
            Serial = unit.GetSerial(),
            Version = unit.GetVersion(),
            Subversion = unit.GetSubversion(),
            HardwareFlags = unit.GetHardwareFlags(),
            Relay1 = new RubezhSuNced02.RubezhSuNced02Struct()
            {
                OnConnectLostState = unit.GetRelay1OnConnectLostState(),
                ShortControlDisable = unit.GetRelay1ShortControlDisable(),
                BreakControlDisable = unit.GetRelay1BreakControlDisable()
            },
            Relay2 = new RubezhSuNced02.RubezhSuNced02Struct()
            {
                OnConnectLostState = unit.GetRelay2OnConnectLostState(),
                ShortControlDisable = unit.GetRelay2ShortControlDisable(),
                BreakControlDisable = unit.GetRelay2BreakControlDisable()
            },
            Relay3 = new RubezhSuNced02.RubezhSuNced02Struct()
            {
                OnConnectLostState = unit.GetRelay3OnConnectLostState(),
                ShortControlDisable = unit.GetRelay3ShortControlDisable(),
                BreakControlDisable = unit.GetRelay3BreakControlDisable()
            },
            Relay4 = new RubezhSuNced02.RubezhSuNced02Struct()
            {
                OnConnectLostState = unit.GetRelay4OnConnectLostState(),
                ShortControlDisable = unit.GetRelay4ShortControlDisable(),
                BreakControlDisable = unit.GetRelay4BreakControlDisable()
            }
        };
    }
}
