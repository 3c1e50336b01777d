using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.Security.Commands
{
    /// <summary>
    /// API: Запрос JSON схемы настроек безопасноcти
    /// </summary>
    [Name(SecurityAPI.Commands.SecuritySettingsSchemaGet)]
    public class SecuritySettingsSchemaGetResponse : EntityItem<JObject>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SecuritySettingsSchemaGetResponse()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="item">JSON объект схемы</param>
        public SecuritySettingsSchemaGetResponse(JObject item)
        {
            // The schema is stored as a raw JObject, so it reaches the caller without being bound
            // to SecuritySettingsDto.
            Item = item;
        }
    }
}
