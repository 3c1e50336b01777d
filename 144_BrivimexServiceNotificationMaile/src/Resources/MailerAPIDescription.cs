namespace Brivimex.Service.Notification.Mailer.Resources
{
    /// <summary>
    /// Descriptions of MailerAPI and its command; the texts stand in MailerAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class MailerAPIDescription
    {
    }
}
