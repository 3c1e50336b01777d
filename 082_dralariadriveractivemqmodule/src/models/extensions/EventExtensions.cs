/*
 * Creates a named event on the root node, publishes it on the data bus and returns it so callers
 * can reuse it.
 */
using dralaria.driver.activemq.module.api.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.activemq.module.models.extensions;

public static class EventExtensions
{
    public static async ValueTask<IEvent> WriteEvent(this RootNode<IActiveMqApi> root, IStringLocalizer localizer, string @event, CancellationToken token)
    {
        // The localizer key is the lower-cased event name, e.g. EVENT_CONNECTED looks up
        // event_connected.
        var _event = root.CreateEvent(@event, localizer[@event.ToLower()]!);

        await root.DataBus.Write(_event, token);

        return _event;
    }
}
