/*
 * Single-key items for employee-number and card-number lists. Each value is a required string, so
 * it must be set when the item is built in code.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class EmployeeNoItem
{
    [JsonPropertyName("employeeNo")]
    public required string EmployeeNo { get; set; }
}

public class CardNoItem
{
    [JsonPropertyName("cardNo")]
    public required string CardNo { get; set; }
}
