/*
 * Carries a change notice for one segment: a document type, a timestamp and a list of per-item
 * changes, each mapped to a snake_case JSON key. Both types are mutable record structs, so
 * assigning one copies its fields, though Changes still refers to the same list.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.punktir_a.module.models;

public record struct SystemChanged(
    string DocType,
    DateTime Timestamp,
    int SegmentId,
    IReadOnlyList<Change> Changes
)
{
    [JsonPropertyName("doc_type")]
    public string DocType { readonly get; set; }=DocType;

    [JsonPropertyName("timestamp")]
    public DateTime Timestamp { readonly get; set; }=Timestamp;

    /// <summary>
    /// The JSON key here is segment, not segment_id, so the key and the property name differ.
    /// </summary>
    [JsonPropertyName("segment")]
    public int SegmentId { readonly get; set; }=SegmentId;

    [JsonPropertyName("changes")]
    public IReadOnlyList<Change> Changes { readonly get; set; }=Changes;
}

public record struct Change(
    long ItemAddr,
    int ItemType,
    int Changed,
    int? ChildAddr,
    int Data
)
{
    [JsonPropertyName("item_addr")]
    public long ItemAddr { readonly get; set; }=ItemAddr;

    [JsonPropertyName("item_type")]
    public int ItemType { readonly get; set; }=ItemType;

    [JsonPropertyName("changed")]
    public int Changed { readonly get; set; }=Changed;

    /// <summary>
    /// The only nullable field, so child_addr may be null in JSON, where no other number here can
    /// hold null.
    /// </summary>
    [JsonPropertyName("child_addr")]
    public int? ChildAddr { readonly get; set; }=ChildAddr;

    [JsonPropertyName("data")]
    public int Data { readonly get; set; } = Data;
}
