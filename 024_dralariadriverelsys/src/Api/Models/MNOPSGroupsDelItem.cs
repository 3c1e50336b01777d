/*
 * DeleteMNOPSGroups change item that sends only group IDs, wrapped in MNOPSGroupShort so each
 * OPSGroup element carries just OPSGroupID.
 */
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Change item to delete OPS-group.
/// </summary>
public class MNOPSGroupsDelItem : ChangeItem
{
    [XmlArrayItem("OPSGroup")]
    public List<MNOPSGroupShort> OPSGroups;

    /// <summary>
    /// The parameterless form leaves OPSGroups null, so no OPSGroups element is written.
    /// </summary>
    public MNOPSGroupsDelItem()
        : base(ChangeActions.DeleteMNOPSGroups, -1)
    {
    }

    public MNOPSGroupsDelItem(int groupID, int mbNetID)
        : base(ChangeActions.DeleteMNOPSGroups, mbNetID)
    {
        OPSGroups = [new(){ OPSGroupID = groupID }];
    }

    public class MNOPSGroupShort
    {
        [XmlElement]
        public int OPSGroupID;
    }
}
