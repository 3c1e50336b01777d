/*
 * Describes an MPT unit, reported as a relay, whose configuration is one 32-bit word sent as four
 * bytes. Ten 3-bit output types fill bits 0-29, and the power mode fills bits 30-31. GetCfgData
 * builds the word from parameters, and CreateConfigParams splits it back into the same fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using dralaria.primitives.consts;
using DRAREREX.Misc;

namespace RunModule
{
    class RubiconPPKAUMPT : RubiconAUBase
    {
        public override UnitType Type
        {
            get
            {
                return UnitType.Relay;
            }
        }

        internal RubiconPPKAUMPT(Msg message)
            : base(message)
        {

        }

        internal override Protocol.AUTypes TRType
        {
            get
            {
                return Protocol.AUTypes.MPT;
            }
        }

        internal override List<byte> GetCfgData()
        {
            // The power mode is placed first, in the top two bits, which no output field reaches.
            uint tType = (uint)((DrarerexParams.GetParamAsInt32(RubiconParams.POWER_MODE) & 0x3) << 30);
            for (int i = 0; i < 10; i++)
            {
                // Output n occupies bits 3(n-1) to 3(n-1)+2, and any value above 7 is truncated.
                // For example, out3_type = 5 contributes 5 << 6 = 0x140.
                uint oType = (uint)(DrarerexParams.GetParamAsInt32(string.Format("out{0}_type", i + 1)) & 0x7);
                tType |= oType << (i * 3);
            }

            // BitConverter.GetBytes uses the machine's byte order, so on a little-endian machine
            // the first byte holds outputs 1 and 2 plus the low bits of output 3.
            return BitConverter.GetBytes(tType).ToList();
        }

        /// <summary>
        /// Needs at least four bytes. Bits 30-31 are read back as POWER_MODE, which GetCfgData
        /// fills them from.
        /// </summary>
        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Reads the first four bytes with the same BitConverter byte order used when packing.
            // All field values come back as uint, not int.
            uint cfg32 = BitConverter.ToUInt32(cfgData.ToArray(), 0);
            return new Dictionary<string, object>()
                {
                    { RubiconParams.OUT1_TYPE, cfg32 & 0x7 },
                    { RubiconParams.OUT2_TYPE, (cfg32 >> 3) & 0x7 },
                    { RubiconParams.OUT3_TYPE, (cfg32 >> 6) & 0x7 },
                    { RubiconParams.OUT4_TYPE, (cfg32 >> 9) & 0x7 },
                    { RubiconParams.OUT5_TYPE, (cfg32 >> 12) & 0x7 },
                    { RubiconParams.OUT6_TYPE, (cfg32 >> 15) & 0x7 },
                    { RubiconParams.OUT7_TYPE, (cfg32 >> 18) & 0x7 },
                    { RubiconParams.OUT8_TYPE, (cfg32 >> 21) & 0x7 },
                    { RubiconParams.OUT9_TYPE, (cfg32 >> 24) & 0x7 },
                    { RubiconParams.OUT10_TYPE, (cfg32 >> 27) & 0x7 },                    
                    { RubiconParams.POWER_MODE, (cfg32 >> 30) & 0x3 }
                };
        }
    }
}
