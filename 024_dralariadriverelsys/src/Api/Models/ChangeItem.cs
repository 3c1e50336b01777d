/*
 * Base for the change items carried by ChangesBody.Change: each holds an action, an all-devices
 * flag and an optional device list, and subclasses set the action through these constructors.
 */
using System.Xml.Serialization;
using DralaRia.Driver.Elsys.Api.Models;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// XmlSerializer rejects a derived item that is not listed here when it meets one in a base-typed
/// list.
/// </summary>
[XmlInclude(typeof(TimeBlockChangeItem))]
[XmlInclude(typeof(AccessLevelChangeItem))]
[XmlInclude(typeof(AccessLevelAddItem))]
[XmlInclude(typeof(AccessLevelUpdateItem))]
[XmlInclude(typeof(AccessLevelDelItem))]
[XmlInclude(typeof(TimeBlockDelItem))]
[XmlInclude(typeof(CardChangeItem))]
[XmlInclude(typeof(CardDelItem))]
[XmlInclude(typeof(CardAddItem))]
[XmlInclude(typeof(CardUpdateItem))]
[XmlInclude(typeof(MNOPSGroupsChangeItem))]
[XmlInclude(typeof(OPSUsersChangeItem))]
[XmlInclude(typeof(DeleteCUOPSUsersChangeItem))]
[XmlInclude(typeof(MNOPSGroupChangeItem))]
[XmlInclude(typeof(MNOPSGroupsDelItem))]
[XmlInclude(typeof(MNOPSUsersChangeItem))]
[XmlInclude(typeof(MNOPSUsersDelItem))]
public class ChangeItem
{
    [XmlElement]
    public ChangeActions Action;

    [XmlElement]
    public bool ForAllDevices;

    /// <summary>
    /// Written as a Devices element with one ID child per entry; when null, the element is left
    /// out.
    /// </summary>
    [XmlArrayItem("ID")]
    public List<int>? Devices;

    public ChangeItem()
    {
    }

    public ChangeItem(ChangeActions action)
    {
        Action = action;
    }

    public ChangeItem(ChangeActions action, List<int> devices)
    {
        Action = action;
        Devices = devices;
    }

    public ChangeItem(ChangeActions action, int mbNetID)
    {
        Action = action;
    }
}
