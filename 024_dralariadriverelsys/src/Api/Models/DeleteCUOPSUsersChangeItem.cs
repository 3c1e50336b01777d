/*
 * Change item with the DeleteCUOPSUsers action that lists card numbers, each written as a
 * hexBinary CardNo element; the convenience constructor holds one card.
 */
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

public class DeleteCUOPSUsersChangeItem : ChangeItem
{
    [XmlArrayItem("CardNo", DataType = "hexBinary")]
    public List<byte[]> Users;

    public DeleteCUOPSUsersChangeItem()
        : base(ChangeActions.DeleteCUOPSUsers) => Users = [];

    public DeleteCUOPSUsersChangeItem(int deviceId, byte[] card)
            : this() => Users = [card];
}
