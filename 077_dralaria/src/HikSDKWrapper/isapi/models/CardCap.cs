/*
 * Models for a card capability payload: CardInfoCapabilityWrapper unwraps the root key "CardInfo"
 * into CardCapabilityInfo, which groups the search and delete condition specs with per-field
 * RangeSpec and OptionsSpec entries. The shared spec types are declared in UserCap.cs. Every
 * property here is nullable, so a key the payload leaves out stays null instead of failing the
 * read.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models
{


    public class CardInfoCapabilityWrapper
    {
        /// <summary>
        /// System.Text.Json matches names case-sensitively by default, so the capitalised
        /// "CardInfo" must match the payload exactly unless the serializer options say otherwise.
        /// </summary>
        [JsonPropertyName("CardInfo")]
        public CardCapabilityInfo? CardInfo { get; set; }
    }

    // ------------------ Root ------------------


    public class CardCapabilityInfo
    {
        [JsonPropertyName("supportFunction")]
        public SupportFunction?  SupportFunction { get; set; }

        [JsonPropertyName("CardInfoSearchCond")]
        public CardInfoSearchCondCapabitity? CardInfoSearchCond { get; set; }

        [JsonPropertyName("CardInfoDelCond")]
        public CardInfoDelCondCapability? CardInfoDelCond { get; set; }

        [JsonPropertyName("cardNo")]
        public RangeSpec? CardNo { get; set; }

        [JsonPropertyName("employeeNo")]
        public RangeSpec? EmployeeNo { get; set; }

        [JsonPropertyName("cardType")]
        public OptionsSpec? CardType { get; set; }

        [JsonPropertyName("leaderCard")]
        public RangeSpec? LeaderCard { get; set; }

        /// <summary>
        /// Nullable, so a payload without this key gives null, which cannot be confused with a real
        /// limit of zero.
        /// </summary>
        [JsonPropertyName("maxRecordNum")]
        public int? MaxRecordNum { get; set; }
    }

    // ------------------ CardInfoSearchCond ------------------

    public class CardInfoSearchCondCapabitity
    {
        [JsonPropertyName("searchID")]
        public RangeSpec? SearchId { get; set; }

        [JsonPropertyName("maxResults")]
        public RangeSpec? MaxResults { get; set; }

        [JsonPropertyName("EmployeeNoList")]
        public EmployeeNoListSpec? EmployeeNoList { get; set; }

        [JsonPropertyName("CardNoList")]
        public CardNoListSpec? CardNoList { get; set; }
    }

    // ------------------ CardInfoDelCond ------------------

    public class CardInfoDelCondCapability
    {
        /// <summary>
        /// Uses the same list spec types as the search condition, so both conditions share one
        /// shape.
        /// </summary>
        [JsonPropertyName("EmployeeNoList")]
        public EmployeeNoListSpec? EmployeeNoList { get; set; }

        [JsonPropertyName("CardNoList")]
        public CardNoListSpec? CardNoList { get; set; }
    }

    // ------------------ Shared Specs ------------------

    public class CardNoListSpec
    {
        [JsonPropertyName("maxSize")]
        public int? MaxSize { get; set; }

        [JsonPropertyName("cardNo")]
        public RangeSpec? CardNo { get; set; }
    }
}
