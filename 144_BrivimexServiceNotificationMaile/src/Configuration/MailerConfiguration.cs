/*
 * Holds the mail server connection settings read from JSON. Each property is mapped to a fixed key
 * and carries attributes that name a localized title resource and a UI control type.
 */
using Newtonsoft.Json;

using Brivimex.UISchema.Attributes;

namespace Brivimex.Service.Notification.Mailer.Configuration
{
  public class MailerConfiguration
  {
    /// <summary>
    /// Host, port, login and password are JsonRequired, so deserialization fails if any of them is
    /// absent or null.
    /// </summary>
    [JsonProperty(PropertyName = "host")]
    [JsonRequired]
    [System.TitleLocalized(typeof(Resources.MailerConfigurationTitle))]
    [UIControlString]
    public string Host
    {
      get; set;
    }

    /// <summary>
    /// No range check is made here, so 0 or a negative port is accepted.
    /// </summary>
    [JsonProperty(PropertyName = "port")]
    [JsonRequired]
    [System.TitleLocalized(typeof(Resources.MailerConfigurationTitle))]
    [UIControlNumber]
    public int Port
    {
      get; set;
    }

    [JsonProperty(PropertyName = "login")]
    [JsonRequired]
    [System.TitleLocalized(typeof(Resources.MailerConfigurationTitle))]
    [UIControlString]
    public string Login
    {
      get; set;
    }

    [JsonProperty(PropertyName = "password")]
    [JsonRequired]
    [System.TitleLocalized(typeof(Resources.MailerConfigurationTitle))]
    [UIControlString]
    public string Password
    {
      get; set;
    }

    /// <summary>
    /// Optional: if the key is absent, the bool keeps its default of false.
    /// </summary>
    [JsonProperty(PropertyName = "ssl")]
    [System.TitleLocalized(typeof(Resources.MailerConfigurationTitle))]
    [UIControlBoolean(null)]
    public bool SSL
    {
      get; set;
    }

    /// <summary>
    /// Optional: if the key is absent, this stays null.
    /// </summary>
    [JsonProperty(PropertyName = "sender_header")]
    [System.TitleLocalized(typeof(Resources.MailerConfigurationTitle))]
    [UIControlString]
    public string SenderHeader
    {
      get; set;
    }
  }
}
