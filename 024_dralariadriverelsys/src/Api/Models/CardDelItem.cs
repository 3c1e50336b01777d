/*
 * Card-delete change item for the listed devices; the card number is written out as hexBinary.
 */
using System.Linq;
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

public class CardDelItem : ChangeItem
{
    [XmlElement(DataType = "hexBinary")]
    public byte[] CardNo = null!;

    public CardDelItem() : base(ChangeActions.DelCard) { }

    public CardDelItem(long cardNo, List<int> devices) : base(ChangeActions.DelCard)
    {
        Devices = devices;
        // On a little-endian host this gives big-endian bytes, so 258 serializes as
        // 0000000000000102.
        CardNo = BitConverter.GetBytes(cardNo).Reverse().ToArray();
        ForAllDevices = false;
    }
}
