/*
 * Byte codes 0 through 6, each naming one sector role, from MAD to MasterUID.
 */
namespace Brivimex.Protocol.Dtr.PRP18
{
    public enum SectorNumberType : byte
    {
        MAD = 0,
        Issuer = 1,
        Holder = 2,
        CID = 3,
        PACS = 4,
        Master = 5,
        MasterUID = 6,
    }
}
