/*
 * Registers the telegram notification endpoint with the API framework. Attributes on the outer
 * abstract class bind it to a name and base path and give it a localized title and description
 * taken from resource types. The nested Commands class holds the command name as a constant,
 * tagged with its argument and return types, so the framework can describe the notify command.
 */
using Brivimex.API;
using System.Resources;
using Brivimex.Service.Notification.Telegram.Commands;
using Brivimex.Service.Notification.Telegram.Resources;

namespace Brivimex.Service.Notification.Telegram
{
    [ApiEndpoint(Name, SignatureBase)]
    [TelegramAPI.Title]
    [TelegramAPI.Description]    
    public abstract class TelegramAPI
    {
        public const string Name = "telegram";
        public const string SignatureBase = "/notice/telegram";
        /// <summary>
        /// Built from SignatureBase through an implicit conversion from string, so it holds the
        /// same path given to the endpoint attribute.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// Локализованное заглавие раздела команд задачи
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base( typeof( TelegramAPITitle ) ) { }
        }

        /// <summary>
        /// Локализованное описание раздела команд задачи
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base( typeof( TelegramAPIDescription ) ) { }
        }

        /// <summary>
        ///  Команды API
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Рассылка уведомления
            /// </summary>
            [ApiArgument( typeof( TelegramNotifyRequestArguments ), false )]
            [ApiReturn( typeof( NotificationResponseCommon ) )]
            [TelegramAPI.Title]
            [TelegramAPI.Description]
            public const string Notify = "notify";
        }
    }    
}
