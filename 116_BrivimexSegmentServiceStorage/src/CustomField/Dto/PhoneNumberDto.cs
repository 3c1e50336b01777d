using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {
    /// <summary>
    /// Проверенный номер телефона.
    /// </summary>
    public class PhoneNumberDto {
        /// <summary>
        /// Регион, из которого звонящий отправляет сообщения. Устанавливается только при разборе номера.
        /// Country name.
        /// E.g., "GB" for Great Britain. The list of available
        /// regions may be found at https://www.iso.org/obp/ui/ in "Country Codes" item, field "Code".
        /// </summary>
        [JsonProperty(PropertyName = "region")]
        public string Region { get; set; }

        /// <summary>
        /// Тип телефонного номера.
        /// Возможны следующие варианты: FIXED_LINE, MOBILE, FIXED_LINE_OR_MOBILE, TOLL_FREE, PREMIUM_RATE,
        /// SHARED_COST, VOIP, PERSONAL_NUMBER, PAGER, UAN, VOICEMAIL, UNKNOWN
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Код страны.
        /// </summary>
        [JsonProperty(PropertyName = "country_code")]
        public int? CountryCode { get; set; }

        /// <summary>
        /// Следующие варианты: UNSPECIFIED, FROM_NUMBER_WITH_PLUS_SIGN, FROM_NUMBER_WITH_IDD, FROM_NUMBER_WITHOUT_PLUS_SIGN, FROM_DEFAULT_COUNTRY
        /// </summary>
        [JsonProperty(PropertyName = "country_code_source")]
        public string CountryCodeSource { get; set; }

        /// <summary>
        /// Добавочный номер.
        /// </summary>
        [JsonProperty(PropertyName = "extension")]
        public string Extension { get; set; }

        /// <summary>
        /// Устанавливать или нет ведущий ноль в стране, где это принято.
        /// </summary>
        [JsonProperty(PropertyName = "italian_leading_zero")]
        public bool? ItalianLeadingZero { get; set; }

        /// <summary>
        /// 	Номер без кода страны.
        /// </summary>
        [JsonProperty(PropertyName = "national_number")]
        public ulong? NationalNumber { get; set; }

        /// <summary>
        /// Ведущие нули.
        /// </summary>
        [JsonProperty(PropertyName = "number_of_leading_zeroes")]
        public int? NumberOfLeadingZeroes { get; set; }

        /// <summary>
        /// Предпочитаемый внутренний код.
        /// </summary>
        [JsonProperty(PropertyName = "preferred_domestic_carrier_code")]
        public string PreferredDomesticCarrierCode { get; set; }
    }
}
