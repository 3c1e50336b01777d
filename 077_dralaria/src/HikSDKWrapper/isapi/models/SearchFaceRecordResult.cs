/*
 * Models a face search reply made of a search status, paging counts and a list of matched face
 * records. The status and counts are nullable, so keys that are absent stay null. Each match item
 * carries library and record IDs, a face picture URL, personal, certificate and case details, and
 * capture fields, and most of these are plain strings.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class SearchFaceRecordResult : ResponseStatusBase
{
    [JsonPropertyName("responseStatusStrg")]
    public SearchStatus? ResponseStatusStrg { get; set; }

    /// <summary>
    /// Nullable ints keep a key that was not sent apart from an explicit zero, so check HasValue
    /// before doing paging arithmetic.
    /// </summary>
    [JsonPropertyName("searchResultPosition")]
    public int? SearchResultPosition { get; set; }

    [JsonPropertyName("numOfMatches")]
    public int? NumOfMatches { get; set; }

    [JsonPropertyName("totalMatches")]
    public int? TotalMatches { get; set; }

    /// <summary>
    /// Has no initializer, so a reply without MatchList leaves this null; callers must check it
    /// before iterating.
    /// </summary>
    [JsonPropertyName("MatchList")]
    public List<FaceMatchItem> MatchList { get; set; }
}

public class FaceMatchItem
{
    [JsonPropertyName("FPID")]
    public string FPID { get; set; }
    [JsonPropertyName("FDID")]
    public string FDID { get; set; }
    [JsonPropertyName("FDName")]
    public string FDName { get; set; }
    [JsonPropertyName("faceURL")]
    public string FaceURL { get; set; }
    [JsonPropertyName("name")]
    public string Name { get; set; }
    /// <summary>
    /// Nullable enum, so a missing gender stays null rather than becoming the enum's first value.
    /// </summary>
    [JsonPropertyName("gender")]
    public Gender? Gender { get; set; }
    [JsonPropertyName("bornTime")]
    public string BornTime { get; set; }
    [JsonPropertyName("city")]
    public string City { get; set; }
    [JsonPropertyName("certificateType")]
    public string CertificateType { get; set; }
    [JsonPropertyName("certificateNumber")]
    public string CertificateNumber { get; set; }
    [JsonPropertyName("caseInfo")]
    public string CaseInfo { get; set; }
    [JsonPropertyName("tag")]
    public string Tag { get; set; }
    [JsonPropertyName("address")]
    public string Address { get; set; }
    [JsonPropertyName("customInfo")]
    public string CustomInfo { get; set; }
    [JsonPropertyName("modelData")]
    public string ModelData { get; set; }
    /// <summary>
    /// Kept as a string rather than a bool, so the device's raw text is passed through unchanged
    /// and a caller has to interpret it.
    /// </summary>
    [JsonPropertyName("isInLibrary")]
    public string IsInLibrary { get; set; }
    [JsonPropertyName("captureNum")]
    public int? CaptureNum { get; set; }
    [JsonPropertyName("rowKey")]
    public string RowKey { get; set; }
    /// <summary>
    /// Nullable, so a missing saveFacePic stays distinct from an explicit false.
    /// </summary>
    [JsonPropertyName("saveFacePic")]
    public bool? SaveFacePic { get; set; }
}
