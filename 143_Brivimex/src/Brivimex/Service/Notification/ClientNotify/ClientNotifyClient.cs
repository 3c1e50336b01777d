/*
 * Wraps the remote ClientNotify service so callers can send a notify command over the MQTT bus and
 * get the notification responses back. The constructor binds the service signature to a node.
 * Notify sends its arguments as a command and unwraps the Items list from the reply payload.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.Notification;
using Brivimex.Service.Notification.ClientNotify.Commands;
using Brivimex;


namespace Brivimex.Service.Notification.ClientNotify
{
  //
  // Client for service ClientNotify
  //
  internal class ClientNotifyClient : RemoteEndpoint, IClientNotifyClient
  {
    /// <summary>
    /// The node is passed to WithNode to pick which instance of the service the signature targets.
    /// The logger may be null, as its default shows.
    /// </summary>
    public ClientNotifyClient(IServiceContext context, string node = null, ILogger<ClientNotifyClient> logger = null)
      : base(context, ClientNotifyAPI.Signature.WithNode(node), "client_notify", logger)
    {
    }

    /// <summary>
    /// The getter is expression-bodied, so FromType is called again on every read.
    /// </summary>
    public override IApiEndpointMetadata API
      => ApiMetadata.FromType<ClientNotifyAPI>();

    // Notify
    public Task<MqttResult<List<NotificationResponseCommon>>> Notify(ClientNotifyRequestArguments arguments, RequestParameters parameters = null)
      => Command<ClientNotifyRequestArguments>(arguments, parameters).AsMqttResult(delivery => delivery.GetPayload<EntityItems<NotificationResponseCommon>>().Items);
  }
}
