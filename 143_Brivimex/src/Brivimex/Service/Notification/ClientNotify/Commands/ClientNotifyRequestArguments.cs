namespace Brivimex.Service.Notification.ClientNotify.Commands
{
  /// <summary>
  /// The message body for the users named as recipients, with links to its attachments.
  /// </summary>
  [Name(ClientNotifyAPI.Commands.Notify)]
  public class ClientNotifyRequestArguments : NotificationRequest
  {
  }
}
