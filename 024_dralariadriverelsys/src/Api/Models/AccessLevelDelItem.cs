/*
 * Change item deleting an access level from the listed devices; the constructor writes the same
 * number into both ALNo and ALID.
 */
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

public class AccessLevelDelItem : ChangeItem
{
    [XmlElement]
    public int ALNo;

    [XmlElement]
    public int ALID;

    public AccessLevelDelItem() : base(ChangeActions.DelAL) { }

    public AccessLevelDelItem(int no, List<int> devices) : base(ChangeActions.DelAL)
    {
        ALNo = no;
        ALID = no;
        ForAllDevices = false;
        Devices = devices;
    }
}
