using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Change item represent OPS-users.
/// </summary>
public class MNOPSUsersChangeItem : ChangeItem
{
    /// <summary>
    /// Stays null unless a caller assigns it; with null, XmlSerializer writes no Users element.
    /// </summary>
    [XmlArrayItem("User")]
    public List<MNOPSUser> Users;

    public MNOPSUsersChangeItem()
        : base(ChangeActions.UpdMNOPSUsers, -1)
    {
    }

    /// <summary>
    /// Creates an empty request; callers must fill Users before sending.
    /// </summary>
    public MNOPSUsersChangeItem(int mbNetId)
        : base(ChangeActions.UpdMNOPSUsers, mbNetId)
    {

    }

    /// <summary>
    /// OPS-user.
    /// </summary>
    public class MNOPSUser
    {
        /// <summary>
        /// ID of the OPS group.
        /// 
        /// 0 - OPS-user not assign to any OPS-group.
        /// </summary>
        [XmlElement]
        public int OPSGroupID;

        /// <summary>
        /// Card no.
        /// </summary>
        [XmlElement(DataType = "hexBinary")]
        public byte[] CardNo;

        /// <summary>
        /// PIN code.
        /// </summary>
        [XmlElement]
        public int PINCode;
    }
}
