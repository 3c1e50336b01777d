/*
 * Access-level update item: replaces the inherited AddAL action with UpdAL and, given arguments,
 * targets a single device.
 */
namespace DralaRia.Driver.Elsys.Api.Models;

public class AccessLevelUpdateItem : AccessLevelChangeItem
{
    public AccessLevelUpdateItem()
    {
        Action = ChangeActions.UpdAL;
    }

    public AccessLevelUpdateItem(int deviceId, AccessLevels accessLevel)
        : this()
    {
        AccessLevel = accessLevel;
        Devices = [deviceId];
    }
}
