using dralaria.primitives;

using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.forteza.module.services
{
    /// <summary>
    /// Dependency injection module for the driver. It currently registers nothing.
    /// </summary>
    public class FortezaDi : IDiModule
    {
        public FortezaDi(){ }
    }
}
