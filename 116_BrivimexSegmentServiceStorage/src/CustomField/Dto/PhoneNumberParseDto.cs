using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {
    /// <summary>
    /// Данные для парсинга номера.
    /// </summary>
    public class PhoneNumberParseDto {
        /// <summary>
        /// Входящий поток.
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        [JsonRequired]
        public string Value { get; set; }

        /// <summary>
        /// Регион, из которого звонящий отправляет сообщения. Устанавливается только при разборе номера.
        /// Country name.
        /// E.g., "GB" for Great Britain. The list of available
        /// regions may be found at https://www.iso.org/obp/ui/ in "Country Codes" item, field "Code".
        /// </summary>
        [JsonProperty(PropertyName = "region_default")]
        public string RegionDefault { get; set; }
    }
}
