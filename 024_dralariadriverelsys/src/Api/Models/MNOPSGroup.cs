using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Class "OPS group".
/// </summary>
public sealed class MNOPSGroup
{
    /// <summary>
    /// ID of the OPS group.
    /// </summary>
    [XmlElement]
    public int OPSGroupID;

    /// <summary>
    /// List of parts in the OPS group.
    /// </summary>
    [XmlArrayItem("Part")]
    public List<MNOPSPart> Parts;

    /// <summary>
    /// Leaves Parts null; XmlSerializer fills it when reading.
    /// </summary>
    public MNOPSGroup()
    {
    }

    /// <summary>
    /// Each rule key becomes a PartID with its arm and disarm flags; rule order follows the
    /// dictionary enumeration.
    /// </summary>
    public MNOPSGroup(int groupId, ApiArmingRules data)
    {
        OPSGroupID = groupId;
        Parts = [];
        Parts.AddRange(
            data.Rules.Select(
            p =>
            new MNOPSPart
            {
                PartID = p.Key,
                CanArm = p.Value.CanArm,
                CanDisarm = p.Value.CanDisarm
            }).ToList());
    }

    /// <summary>
    /// Class "OPS group part".
    /// </summary>
    public class MNOPSPart
    {
        /// <summary>
        /// ID of the part.
        /// </summary>
        [XmlElement]
        public int PartID;

        /// <summary>
        /// 1 - can arm,
        /// 0 - can't.
        /// </summary>
        [XmlElement]
        public bool CanArm;

        /// <summary>
        /// 1 - can disarm.
        /// 0 - can't.
        /// </summary>
        [XmlElement]
        public bool CanDisarm;
    }
}
