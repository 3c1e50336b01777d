using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Change item represent OPS-users.
/// </summary>
public class OPSUsersChangeItem : ChangeItem
{
    [XmlArrayItem("User")]
    public List<OPSUser> Users;

    public OPSUsersChangeItem()
    {
        Users = [];
    }

    /// <summary>
    /// isUpdate picks between update and add actions; deviceId is not stored on the item.
    /// </summary>
    public OPSUsersChangeItem(int deviceId, bool isUpdate, OPSUser user)
        : base(isUpdate ? ChangeActions.UpdCUOPSUsers : ChangeActions.AddOPSUsers)
    {
        Users = [user];
    }

    /// <summary>
    /// OPS-user.
    /// </summary>
    public class OPSUser
    {
        /// <summary>
        /// Card no.
        /// </summary>
        [XmlElement(DataType = "hexBinary")]
        public byte[] CardNo;

        /// <summary>
        /// Command to arm by user.
        /// </summary>
        [XmlElement(DataType = "hexBinary")]
        public byte[] CanArm;

        /// <summary>
        /// Command to disarm by user.
        /// </summary>
        [XmlElement(DataType = "hexBinary")]
        public byte[] CanDisarm;

        public OPSUser()
        {
        }

        /// <summary>
        /// All three byte arrays are stored as given and serialized as hexBinary.
        /// </summary>
        public OPSUser(byte[] cardNo, byte[] canArm, byte[] canDisarm)
        {
            CardNo = cardNo;
            CanArm = canArm;
            CanDisarm = canDisarm;
        }
    }
}
