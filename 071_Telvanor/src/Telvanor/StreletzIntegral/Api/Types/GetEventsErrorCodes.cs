using System.ComponentModel;

namespace Telvanor.StreletzIntegral.Api.Types
{
    /// <summary>
    /// Ok is zero, so a default or unset value of this enum reads as success. The Description
    /// attributes hold English text that can be read through reflection.
    /// </summary>
    public enum GetEventsErrorCodes
    {
        /// <summary>
        /// Операция выполнена успешно
        /// </summary>
        [Description("Ok")]
        Ok = 0,

        /// <summary>
        /// Нет прав доступа
        /// </summary>
        [Description("No rights")]
        NoRights = 1,

        /// <summary>
        /// Событий больше нет
        /// </summary>
        [Description("No events")]
        NoEvents = 2,

        /// <summary>
        /// Запрошено слишком много событий
        /// </summary>
        [Description("Too much events requested")]
        TooMuchEventsRequested = 3,

        /// <summary>
        /// Защита от вредоносной нагрузки на сервер
        /// </summary>
        [Description("DDoS protection")]
        DDoSProtection = 4,
    }
}
