using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {
    /// <summary>
    /// Модель данных форматированного телефонного номера.
    /// </summary>
    public class PhoneNumberFormattedDto {
        /// <summary>
        /// Вход.
        /// </summary>
        [JsonProperty(PropertyName = "original")]
        public string Original { get; set; }

        /// <summary>
        /// Формат +7 (999) 999-99-99.
        /// </summary>
        [JsonProperty(PropertyName = "international")]
        public string International { get; set; }

        /// <summary>
        /// Формат 8 (999) 999-99-99.
        /// </summary>
        [JsonProperty(PropertyName = "national")]
        public string National { get; set; }

        /// <summary>
        /// Number in E.164 form, a plus sign followed by country code and national number, with no
        /// spaces or punctuation.
        /// </summary>
        [JsonProperty(PropertyName = "e164")]
        public string E164 { get; set; }
    }
}
