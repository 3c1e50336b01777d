namespace Brivimex.Service.Notification.Telegram.Resources
{
    /// <summary>
    /// Descriptions of TelegramAPI and its command; the texts stand in TelegramAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class TelegramAPIDescription
    {
    }
}
