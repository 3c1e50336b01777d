/*
 * Describes an OSZ unit that carries no configuration parameters. It does not override GetCfgData,
 * and CreateConfigParams returns an empty dictionary whatever bytes it is given.
 */
using System;
using System.Collections.Generic;
using dralaria.primitives.consts;
using DRAREREX.Misc;

namespace RunModule
{
    class RubiconPPKAUOSZ : RubiconAUBase
    {
        /// <summary>
        /// Reports a relay here, while TRType reports OSZ.
        /// </summary>
        public override UnitType Type
        {
            get
            {
                return UnitType.Relay;
            }
        }

        internal RubiconPPKAUOSZ(Msg message)
            : base(message)
        {

        }

        internal override Protocol.AUTypes TRType
        {
            get
            {
                return Protocol.AUTypes.OSZ;
            }
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // cfgData is never read, so even a null or empty list yields an empty dictionary.
            return new Dictionary<string, object>();
        }
    }
}
