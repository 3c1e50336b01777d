/*
 * Controller SU whose whole configuration is one brightness byte: getCfgData writes it and
 * CreateConfigParams reads it back from byte 0.
 */
using System;
using System.Collections.Generic;

using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ БИС 
    /// </summary>
    internal class RubiconSUBIS : RubiconSUBase
    {
        public override UnitType Type { get => UnitType.Controller; }

        internal RubiconSUBIS(Msg message) : base(message) { }

        internal override Protocol.NetDevTypes SUType => Protocol.NetDevTypes.BIS;

        protected override List<byte> getCfgData()
        {
            // Only the low 8 bits are kept, so a BRIGHTNESS of 300 is written as 44.
            return new List<byte>() { (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.BRIGHTNESS) & 0xFF) };
        }

        internal static Dictionary<string, Object> CreateConfigParams(List<byte> cfgData) {
            return new Dictionary<string, object>()
            {
                {RubiconParams.BRIGHTNESS, cfgData[0] }
            };
        }
    }
}
