using dralaria.lib.driver;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using dralaria.primitives.poco.delegatez;
using dralaria.primitives.poco.interfaces.device;
using dralaria.primitives;

namespace dralaria.driver.aurora.module
{
    /// <summary>
    /// Entry point the host uses to register this driver's services; it implements IDiModule but
    /// adds no members of its own.
    /// </summary>
    public class AuroraModule :IDiModule
    {
    }
}
