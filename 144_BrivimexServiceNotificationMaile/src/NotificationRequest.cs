using System.Collections.Generic;

using Newtonsoft.Json;

namespace Brivimex.Service.Notification
{
  /// <summary>
  /// What every notifier is asked to send: a message body to each of the recipients, with links to
  /// the attachments. The notifiers' requests (mail, client notify) add their own fields to it.
  /// </summary>
  public class NotificationRequest
  {
    [JsonProperty(PropertyName = "recipients")]
    [JsonRequired]
    public HashSet<string> Recipients
    {
      get; set;
    }

    [JsonProperty(PropertyName = "message_body")]
    [JsonRequired]
    public string MessageBody
    {
      get; set;
    }

    [JsonProperty(PropertyName = "attachments_links")]
    public IList<AttachmentLink> AttachmentsLinks
    {
      get; set;
    }
  }

  /// <summary>
  /// A link to a file sent with a notification, under the name it is sent as.
  /// </summary>
  public class AttachmentLink
  {
    [JsonProperty(PropertyName = "name")]
    public string Name
    {
      get; set;
    }

    [JsonProperty(PropertyName = "link")]
    [JsonRequired]
    public string Link
    {
      get; set;
    }
  }

  /// <summary>
  /// What a notifier answers for one recipient: whether the notification was sent, and if not,
  /// why. The notifiers answer with one item per recipient.
  /// </summary>
  public class NotificationResponseCommon
  {
    [JsonProperty(PropertyName = "recipient")]
    [JsonRequired]
    public string Recipient
    {
      get; set;
    }

    [JsonProperty(PropertyName = "success")]
    public bool Success
    {
      get; set;
    }

    [JsonProperty(PropertyName = "error")]
    public string Error
    {
      get; set;
    }
  }
}
