/*
 * Reports whether a level belongs to this driver's device tree: true when any access point id
 * resolves to a node under the root; a null level throws.
 */
using dralaria.boilerplate.data.model;
using dralaria.lib.driver.abstraction;
using dralaria.driver.ixdalin.module.devices;

namespace dralaria.driver.ixdalin.module.utils
{
    public static class LevelExtension
    {
        public static bool IsOwner(this Level level, RootNode<IxdalinDevice> root)
        {
            if (level is null)
                throw new ArgumentNullException(nameof(level));

            return level.AccessPoints.Any(ap => root.GetNode(ap.Uid) is not null);
        }
    }
}
