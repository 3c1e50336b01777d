using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {
    /// <summary>
    /// Результат парсинга номера телефона.
    /// </summary>
    public class PhoneNumberParseResultDto {
        /// <summary>
        /// Входящий поток.
        /// </summary>
        [JsonProperty(PropertyName = "raw_input")]
        public string RawInput { get; set; }

        /// <summary>
        /// Регион по умолчанию.
        /// </summary>
        [JsonProperty(PropertyName = "region_default")]
        public string RegionDefault { get; set; }

        /// <summary>
        /// Проверенный номер.
        /// </summary>
        [JsonProperty(PropertyName = "number")]
        public PhoneNumberDto Number { get; set; }

        /// <summary>
        /// Результат валидации.
        /// </summary>
        [JsonProperty(PropertyName = "validity")]
        public PhoneNumberValidityDto Validity { get; set; }

        /// <summary>
        /// Форматированный номер.
        /// </summary>
        [JsonProperty(PropertyName = "formatted")]
        public PhoneNumberFormattedDto Formatted { get; set; }
    }
}
