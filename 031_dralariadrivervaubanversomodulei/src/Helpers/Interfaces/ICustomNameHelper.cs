/*
 * Contract that builds a custom name string from a device index, a name, a type and a naming
 * convention.
 */
namespace dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;

internal interface ICustomNameHelper
{
    string CreateCustomName(string objDeviceIndex, string objName, string objType, string nameConvention);
}
