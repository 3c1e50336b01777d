/*
 * Public contract for sending notify commands to the ClientNotify service. The internal client
 * implements it, and dependency injection hands it out.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.Notification;
using Brivimex.Service.Notification.ClientNotify.Commands;


namespace Brivimex.Service.Notification.ClientNotify
{
  public interface IClientNotifyClient
  {
    /// <summary>
    /// The result wraps the reply's list of NotificationResponseCommon items. The parameters
    /// argument may be left null.
    /// </summary>
    Task<MqttResult<List<NotificationResponseCommon>>> Notify(ClientNotifyRequestArguments arguments, RequestParameters parameters = null);
  }
}
