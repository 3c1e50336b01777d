/*
 * Describes the JSON arguments of the notify command, which the Name attribute ties to the Notify
 * constant through the Methods alias.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using Methods = Brivimex.Service.Notification.Mailer.MailerAPI.Commands;

namespace Brivimex.Service.Notification.Mailer.Commands
{
  [Name(Methods.Notify)]
  public class MailNotifyRequestArguments
  {
    [JsonProperty(PropertyName = "Subject")]
    [JsonRequired]
    public string Subject
    {
      get; set;
    }

    /// <summary>
    /// HashSet removes duplicate addresses during deserialization, so each recipient is kept once.
    /// JsonRequired makes a missing or null list fail.
    /// </summary>
    [JsonProperty(PropertyName = "recipients")]
    [JsonRequired]
    public HashSet<string> Recipients
    {
      get; set;
    }

    /// <summary>
    /// Optional: if the key is absent this stays null, so code reading it must handle null.
    /// </summary>
    [JsonProperty(PropertyName = "attachments_links")]
    public IList<AttachmentLink> AttachmentsLinks
    {
      get; set;
    }

    [JsonProperty(PropertyName = "message_body")]
    [JsonRequired]
    public string MessageBody
    {
      get; set;
    }
  }
}
