namespace Brivimex.Service.Notification.Telegram.Resources
{
    /// <summary>
    /// Titles of TelegramAPI and its command; the texts stand in TelegramAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class TelegramAPITitle
    {
    }
}
