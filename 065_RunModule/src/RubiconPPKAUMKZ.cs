/*
 * Describes an MKZ unit, reported as a sensor, whose configuration is a single byte. GetCfgData
 * puts the ISOLATOR parameter into the low four bits, and CreateConfigParams reads those bits back
 * from the first byte.
 */
using System;
using System.Collections.Generic;
using dralaria.primitives.consts;
using DRAREREX.Misc;

namespace RunModule
{
    class RubiconPPKAUMKZ : RubiconAUBase
    {
        public override UnitType Type
        {
            get
            {
                return UnitType.Sensor;
            }
        }

        internal RubiconPPKAUMKZ(Msg message)
            : base(message)
        {

        }

        internal override Protocol.AUTypes TRType
        {
            get
            {
                return Protocol.AUTypes.MKZ;
            }
        }

        internal override List<byte> GetCfgData()
        {
            return new List<byte>()
            {
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.ISOLATOR) & 0xF),
            };
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Needs at least one byte, and any bytes after the first are ignored.
            return new Dictionary<string, object>()
                {
                    {RubiconParams.ISOLATOR, cfgData[0] & 0xF},
                };
        }
    }
}
