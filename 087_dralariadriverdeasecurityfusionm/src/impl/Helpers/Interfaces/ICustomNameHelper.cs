/*
 * Declares one method that builds a custom name from four string inputs.
 */
namespace dralaria.driver.dea_security_fusion.module.impl.Helpers.Interfaces
{
    public interface ICustomNameHelper
    {
        string CreateCustomName(string objDeviceIndex, string objName, string objType, string nameConvention);
    }
}
