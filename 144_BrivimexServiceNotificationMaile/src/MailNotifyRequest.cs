/*
 * Extends the base notification request with a mail subject read from the "subject" key.
 */
using Newtonsoft.Json;
using Brivimex.Service.Notification;

namespace Brivimex.Service.Notification.Mailer
{
  public class MailNotifyRequest : NotificationRequest
  {
    [JsonProperty(PropertyName = "subject")]
    public string Subject
    {
      get; set;
    }
  }
}
