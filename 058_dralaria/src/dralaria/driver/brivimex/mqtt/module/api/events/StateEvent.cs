using System.Net;
using dralaria.driver.brivimex.mqtt.module.interfaces;
using Brivimex.Service;

namespace dralaria.driver.brivimex.mqtt.module.api.events
{
    /// <summary>
    /// A state an endpoint published, typed by its schema, with the endpoint's name.
    /// </summary>
    public class StateEvent<T>(string nodeName, T state, string rootAddress) : IStateEvent
    {
        public string NodeName { get; set; } = nodeName;

        public T State { get; set; } = state;

        public string RootAddress { get; set; } = rootAddress;
    }

    /// <summary>
    /// Whether the client of the installation at the root's address is connected.
    /// </summary>
    public record ConnectionStateEvent(IPAddress RootAddress, bool IsConnected) : IBrivimexMQTTRootEvent;

    /// <summary>
    /// A verbalized event of no kind the driver turns into a platform event.
    /// </summary>
    public record AnyVerbalizedEvent(IPAddress RootAddress, VerbalizedEvent Event) : IBrivimexMQTTRootEvent;

    public record AccessPointVerbalizedEvent(IPAddress RootAddress, VerbalizedEvent Event) : IBrivimexMQTTRootEvent;

    public record NCVerbalizedEvent(IPAddress RootAddress, VerbalizedEvent Event) : IBrivimexMQTTRootEvent;

    public record TerritoryVerbalizedEvent(IPAddress RootAddress, VerbalizedEvent Event) : IBrivimexMQTTRootEvent;
}
