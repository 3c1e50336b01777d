/*
 * Carries the RavenDB document metadata kept under the @metadata key of a stored entry, with each
 * property mapped to its @-prefixed name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Converters;
using System;
using Raven;
using System.Json.Serialization.ISO8601;

#pragma warning disable // Disable all warnings

namespace Raven
{
public class Metadata
{
    /// <summary>
    /// Key used in the metadata dictionary to denote that this is the metadata section
    /// </summary>
    public const string ElementName = "@metadata";

    /// <summary>
    /// EntryModel sets this to the message header ID and sets Collection to entries.
    /// </summary>
    [JsonProperty(PropertyName="@id")]
    public string ID { get; set; }

    [JsonProperty(PropertyName="@collection")]
    public string Collection { get; set; }

    [JsonProperty(PropertyName="@index-score")]
    public double? IndexScore { get; set; }

    [JsonProperty(PropertyName="@change-vector")]
    public string ChangeVector { get; set; }

    /// <summary>
    /// This value is read and written through a custom converter rather than Newtonsoft's default
    /// date handling.
    /// </summary>
    [JsonProperty(PropertyName="@last-modified")]
    [JsonConverter(typeof(DateTimeOffsetWithSecondsSevenSignificantDigitsConverter))]
    public DateTimeOffset? LastModified { get; set; }
}

}
#pragma warning restore // Restore warnings
