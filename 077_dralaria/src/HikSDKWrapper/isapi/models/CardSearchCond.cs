/*
 * Envelopes for a card search. CardInfoSearchCondWrapper carries the search condition under its
 * root key, and CardInfoSearchWrapper reads back a result with its search ID, status, match counts
 * and cards.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models
{
    // ------------------ Root ------------------

    public class CardInfoSearchCondWrapper
    {
        [JsonPropertyName("CardInfoSearchCond")]
        public required CardInfoSearchCond CardInfoSearchCond { get; set; }
    }

    // ------------------ CardInfoSearch ------------------

    public class CardInfoSearchWrapper
    {
        [JsonPropertyName("CardInfoSearch")]
        public CardInfoSearch? CardInfoSearch { get; set; }
    }

    public class CardInfoSearch
    {
        [JsonPropertyName("searchID")]
        public string SearchID { get; set; } =string.Empty;

        [JsonPropertyName("responseStatusStrg")]
        public SearchStatus ResponseStatusStrg { get; set; }

        [JsonPropertyName("numOfMatches")]
        public int NumOfMatches { get; set; }

        [JsonPropertyName("totalMatches")]
        public int TotalMatches { get; set; }

        /// <summary>
        /// Stays null when the response has no "CardInfo" array, and is left out of written JSON
        /// rather than written as null.
        /// </summary>
        [JsonPropertyName("CardInfo")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public List<CardInfo>? CardInfo { get; set; }
    }
}
