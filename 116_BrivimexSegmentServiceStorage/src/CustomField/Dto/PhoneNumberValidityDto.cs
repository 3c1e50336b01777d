/*
 * Flags showing whether a parsed phone number passes possibility and validity checks, in general,
 * for a region and as a short number. A text reason sits beside is_possible.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {
    /// <summary>
    /// Результат валидации номера телефона.
    /// </summary>
    public class PhoneNumberValidityDto {
        /// <summary>
        /// Each flag is a plain bool, not bool?, so a flag missing from the JSON deserializes as
        /// false. For example, {"is_valid": true} leaves every other flag false.
        /// </summary>
        [JsonProperty(PropertyName = "is_possible")]
        public bool IsPossible { get; set; }

        [JsonProperty(PropertyName = "is_possible_reason")]
        public string IsPossibleReason { get; set; }

        [JsonProperty(PropertyName = "is_valid")]
        public bool IsValid { get; set; }

        [JsonProperty(PropertyName = "is_valid_for_region")]
        public bool IsValidForRegion { get; set; }

        [JsonProperty(PropertyName = "is_possible_short_number")]
        public bool IsPossibleShortNumber { get; set; }

        [JsonProperty(PropertyName = "is_possible_short_number_for_region")]
        public bool IsPossibleShortNumberForRegion { get; set; }

        [JsonProperty(PropertyName = "is_valid_short_number")]
        public bool IsValidShortNumber { get; set; }

        [JsonProperty(PropertyName = "is_valid_short_number_for_region")]
        public bool IsValidShortNumberForRegion { get; set; }
    }
}
