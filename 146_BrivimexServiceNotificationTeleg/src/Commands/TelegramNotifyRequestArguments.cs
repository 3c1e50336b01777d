using Newtonsoft.Json;
using Brivimex.Service.Notification.Telegram.Resources;
using System.Collections.Generic;

namespace Brivimex.Service.Notification.Telegram.Commands
{
    /// <summary>
    /// Аргументы команды рассылки уведомления
    /// </summary>
    [Name( TelegramAPI.Commands.Notify )]
    public class TelegramNotifyRequestArguments
    {
        /// <summary>
        /// Сообщение
        /// </summary>
        [JsonProperty( PropertyName = "message" )]
        public string Message { get; set; }

        /// <summary>
        /// Телефоны
        /// </summary>
        [JsonProperty( PropertyName = "phones" )]
        public HashSet<string> Phones { get; set; }
    }
}
