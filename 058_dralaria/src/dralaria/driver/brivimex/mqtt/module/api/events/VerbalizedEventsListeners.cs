using Brivimex;
using Brivimex.AccessPoint;
using Brivimex.Device;
using Brivimex.Segment.Territories;
using Brivimex.Service;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.brivimex.mqtt.module.api.events
{
    /// <summary>
    /// Listens to the verbalized events of every territory of the node; its signature names no
    /// territory, so the subscription takes them all.
    /// </summary>
    public class TerritoriesVerbalizedEventsListenerSample(IServiceContext context, ILogger? logger)
        : RemoteEndpoint(context, TerritoryAPI.Signature.WithName("+"), TerritoryAPI.Name, logger);

    /// <summary>
    /// Listens to the verbalized events of every access point of the node.
    /// </summary>
    public class AccessPointVerbalizedEventsListenerSample(IServiceContext context, ILogger? logger)
        : RemoteEndpoint(context, AccessPointBaseAPI.Signature.WithName("+"), "access_point", logger);

    /// <summary>
    /// Listens to the verbalized events of every device of the node, the NC controllers among them.
    /// </summary>
    public class NCVerbalizedEventsListenerSample(IServiceContext context, ILogger? logger)
        : RemoteEndpoint(context, DeviceBaseAPI.Signature.WithName("+"), "nc", logger);
}
