/*
 * Builds an UpdMNOPSGroup change item holding one OPS group whose parts come from the arming
 * rules, mapped the same way as in MNOPSGroup's constructor.
 */
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Change item update OPS-group.
/// </summary>
public sealed class MNOPSGroupChangeItem : ChangeItem
{
    [XmlElement]
    public MNOPSGroup OPSGroup;

    public MNOPSGroupChangeItem()
            : base(ChangeActions.UpdMNOPSGroup, -1)
    {
    }

    public MNOPSGroupChangeItem(int opsGroupID, ApiArmingRules groupData, int mbNetID)
            : base(ChangeActions.UpdMNOPSGroup, mbNetID)
    {
        OPSGroup = new()
        {
            OPSGroupID = opsGroupID,
            Parts = [],
        };

        // Each rule entry becomes one part: key 3 with arm only gives PartID 3, CanArm true,
        // CanDisarm false.
        OPSGroup.Parts.AddRange(
            groupData.Rules.Select(
            p =>
            new MNOPSGroup.MNOPSPart
            {
                PartID = p.Key,
                CanArm = p.Value.CanArm,
                CanDisarm = p.Value.CanDisarm
            }).ToList());
    }
}
