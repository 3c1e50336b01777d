namespace Brivimex.Service.Notification.Mailer.Resources
{
    /// <summary>
    /// Titles of the mailer's configuration fields; the texts stand in MailerConfigurationTitle.resx, embedded under this class's full name.
    /// </summary>
    public class MailerConfigurationTitle
    {
    }
}
