/*
 * Sensor node of type AOPI whose configuration is two bytes: two train types packed into nibbles,
 * then the threshold; CreateConfigParams reverses GetCfgData.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUAOPI : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Sensor; } }

        internal RubiconPPKAUAOPI(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.AOPI; } }

        internal override List<byte> GetCfgData()
        {
            // TRAIN1_TYPE fills bits 0-3 and TRAIN2_TYPE fills bits 4-7; for example types 3 and 5
            // give 0x53.
            var b1 = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN1_TYPE) & 0xf) |
                (DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN2_TYPE) << 4 & 0xf0));

            return [b1, (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.THRESHOLD) & 0xff)];
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Needs at least two bytes in cfgData, because the List indexer throws on a shorter
            // list.
            return new()
            {
                { RubiconParams.TRAIN1_TYPE, cfgData[0] & 0xf },
                { RubiconParams.TRAIN2_TYPE, (cfgData[0] >> 4) & 0xf },
                { RubiconParams.THRESHOLD, cfgData[1] }
            };
        }
    }
}
