/*
 * Wraps a required CardInfo under the root JSON key "CardInfo".
 */
using System.Text.Json.Serialization;
namespace HikSDKWrapper.isapi.models;
public class CardInfoWrapper
{
    [JsonPropertyName("CardInfo")]
    public required CardInfo CardInfo { get; set; }
}
