/*
 * Exposes a root address as an IPAddress that can be set only during initialization.
 */
using System.Net;

namespace dralaria.driver.brivimex.mqtt.module.interfaces
{
    public interface IBrivimexMQTTRootEvent
    {
        public IPAddress RootAddress { get; init; }
    }
}
