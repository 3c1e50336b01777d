/*
 * Change item that adds an access level; the parameterised constructor targets one device with the
 * given level.
 */
namespace DralaRia.Driver.Elsys.Api.Models;

public class AccessLevelAddItem : AccessLevelChangeItem
{
    public AccessLevelAddItem()
    {
        Action = ChangeActions.AddAL;
    }

    public AccessLevelAddItem(int deviceId, AccessLevels accessLevel)
        : this()
    {
        AccessLevel = accessLevel;
        Devices = [deviceId];
    }
}
