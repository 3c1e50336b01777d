/*
 * Describes a fingerprint search reply: a search ID and status, then a list of per-finger entries
 * that each hold a reader number, finger ID, type and data string. Initializers and incoming JSON
 * must supply the required members, while FingerPrintList has no initializer and stays null when
 * the key is absent.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class FingerPrintInfo
{
    [JsonPropertyName("searchID")]
    public required string SearchID { get; set; }

    [JsonPropertyName("status")]
    public required FingerSearchStatus Status { get; set; }

    [JsonPropertyName("FingerPrintList")]
    public List<FingerPrintItem> FingerPrintList { get; set; }
}

public class FingerPrintItem
{
    [JsonPropertyName("cardReaderNo")]
    public required int CardReaderNo { get; set; }

    [JsonPropertyName("fingerPrintID")]
    public required int FingerPrintID { get; set; }

    [JsonPropertyName("fingerType")]
    public required FingerType FingerType { get; set; }

    [JsonPropertyName("fingerData")]
    public required string FingerData { get; set; }

    /// <summary>
    /// Left out of written JSON when null, so an entry without leader fingers sends no leaderFP
    /// key.
    /// </summary>
    [JsonPropertyName("leaderFP")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<int> LeaderFP { get; set; }
}
