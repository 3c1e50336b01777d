namespace Brivimex.Service.Notification.Mailer.Resources
{
    /// <summary>
    /// Titles of MailerAPI and its command; the texts stand in MailerAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class MailerAPITitle
    {
    }
}
