/*
 * Declares one method that adds a Controller to a map and returns an int.
 */
using dralaria.driver.dea_security_fusion.module.impl.Entities;

namespace dralaria.driver.dea_security_fusion.module.impl.Services.Interfaces
{
    public interface IControllerDeaMap
    {
        int AddControllerToDeaMap(Controller obj);
    }
}
