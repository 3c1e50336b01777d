using MediatR;

namespace dralaria.driver.brivimex.mqtt.module.api.events
{
    /// <summary>
    /// Carries the node name and the root address as a string, while IBrivimexMQTTRootEvent holds the
    /// root as an IPAddress.
    /// </summary>
    public interface IStateEvent
    {
        public string NodeName { get; set; }
        public string RootAddress { get; set; }
    }
}
