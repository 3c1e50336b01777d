/*
 * AddMNOPSGroups change item holding several OPS groups, one per dictionary entry.
 */
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Change item represent OPS-groups.
/// </summary>
public sealed class MNOPSGroupsChangeItem : ChangeItem
{
    [XmlArrayItem("OPSGroup")]
    public List<MNOPSGroup> OPSGroups;

    public MNOPSGroupsChangeItem()
        : base(ChangeActions.AddMNOPSGroups, -1)
    {
        OPSGroups = new List<MNOPSGroup>();
    }

    public MNOPSGroupsChangeItem(Dictionary<int, ApiArmingRules> data, int mbNetId)
    : base(ChangeActions.AddMNOPSGroups, mbNetId)
    {
        // Each key becomes a group ID and each value becomes its parts through MNOPSGroup's
        // constructor; an empty dictionary gives an empty list.
        OPSGroups = [.. data.Select(g => new MNOPSGroup(g.Key, g.Value))];
    }
}
