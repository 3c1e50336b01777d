/*
 * Names ushort block identifiers in three groups starting at 32768, 36864 and 45056. The key
 * entries after CardMasterKey are offsets from it, 36865 to 36868, so changing it moves them too.
 */
namespace Brivimex.Protocol.Dtr.PRP18
{
    public enum BlockType : ushort
    {
        OriginalityKey = 32768,

        CardMasterKey = 36864,
        CardConfigurationKey = CardMasterKey + 1,

        SectorSL1Key = CardMasterKey + 2,
        SectorSL3Key = CardMasterKey + 3,
        SectorKeyLast = CardMasterKey + 4,

        MFPConfigurationBlock = 45056,
        IID   = 45057,
        ATSInformation = 45058,
        FieldConfigurationBlock = 45059,
    }
}
