/*
 * DeleteMNOPSUsers change item naming users by card number, each serialized as a hexBinary CardNo
 * element; the parameterised constructor removes one card.
 */
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Change item to delete OPS-users.
/// </summary>
public class MNOPSUsersDelItem : ChangeItem
{
    [XmlArrayItem("CardNo", DataType = "hexBinary")]
    public List<byte[]> Users;

    public MNOPSUsersDelItem()
        : base(ChangeActions.DeleteMNOPSUsers, -1)
    {
    }

    public MNOPSUsersDelItem(byte[] cardNo, int mbNetID)
        : base(ChangeActions.DeleteMNOPSUsers, mbNetID)
    {
        Users = [cardNo];
    }
}
