using dralaria.driver.brivimex.mqtt.module.layers.bus;
using dralaria.driver.brivimex.mqtt.module.layers.http;
using dralaria.driver.brivimex.mqtt.module.layers.mqtt;
using dralaria.driver.brivimex.mqtt.module.layers.tree;
using dralaria.primitives;
using Microsoft.Extensions.DependencyInjection;
using Brivimex.Service;

namespace dralaria.driver.brivimex.mqtt.module.services
{
    /// <summary>
    /// Module registered through IDiModule; it declares no members of its own.
    /// </summary>
    public class BrivimexMQTTDi : IDiModule
    {
        
    }
}
