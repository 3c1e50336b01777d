using Brivimex.API;
using Brivimex.Service.Notification.ClientNotify.Commands;

namespace Brivimex.Service.Notification.ClientNotify
{
  /// <summary>
  /// The client-notification service's API, as its client calls it: one command that notifies the
  /// users of the operators' clients. The service itself is another program.
  /// </summary>
  [ApiEndpoint(Name, SignatureBase)]
  public abstract class ClientNotifyAPI
  {
    public const string Name = "client_notify";
    public const string SignatureBase = "/notice/client";
    public static readonly EndpointSignature Signature = SignatureBase;

    [ApiCommands]
    public abstract class Commands
    {
      [ApiArgument(typeof(ClientNotifyRequestArguments), false)]
      [ApiReturn(typeof(NotificationResponseCommon))]
      public const string Notify = "notify";
    }
  }
}
