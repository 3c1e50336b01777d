/*
 * Contract for finding a device's parent Server, searching a server's objects by a type string and
 * a predicate, and mapping a RootNode to a Server.
 */
using dralaria.driver.vauban_verso.module.impl.Entities;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.vauban_verso.module.impl.Helpers;

internal interface IServerHelper
{
    Server FindParentServer(DeviceBase device);
    DeviceBase FindObject(Server server, string objectType, Func<DeviceBase, bool> predicate);
    Server MapRootToServer(RootNode<VaubanVersoApi> root);
}
