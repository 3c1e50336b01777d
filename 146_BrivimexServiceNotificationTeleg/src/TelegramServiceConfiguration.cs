using Brivimex.API;

namespace Brivimex.Service.Notification.Telegram
{
    /// <summary>
    /// Конфигурационная информация для телеграм сервиса 
    /// </summary>
    public class TelegramServiceConfiguration
    {
        /// <summary>
        /// Секретный ключ для телеграм API
        /// </summary>
        public string Token { get; set; }
    }
}
