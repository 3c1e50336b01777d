/*
 * Names ushort identifier values: a low group from 0 to 5, the value 512, and four larger named
 * values.
 */
namespace Brivimex.Protocol.Dtr.PRP18
{
    public enum AIDType : ushort
    {
        Free                = 0,
        Defective           = 1,
        Reserved            = 2,

        AdditionalInformation = 3,

        CardHolderASCII = 4,

        OutOfMemory = 5,

        BrivimexReserved = 512,

        Cid = 18177,
        Pacs = 18433,
        DefaultMasterKeyA = 18434,
        DefaultMasterUIDKeyA = 18435
    }
}
