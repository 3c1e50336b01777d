/*
 * Time-block delete item for the listed devices; the constructor writes the same number into both
 * TBNo and TBID, with ForAllDevices false.
 */
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

public class TimeBlockDelItem : ChangeItem
{
    [XmlElement]
    public int TBNo;

    [XmlElement]
    public int TBID;

    public TimeBlockDelItem() : base(ChangeActions.DelTB) { }

    public TimeBlockDelItem(int no, List<int> devices) : base(ChangeActions.DelTB)
    {
        TBNo = no;
        TBID = no;
        ForAllDevices = false;
        Devices = devices;
    }
}
