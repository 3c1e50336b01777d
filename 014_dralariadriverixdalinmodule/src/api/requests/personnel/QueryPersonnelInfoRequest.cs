
using System.Text.Json.Serialization;

namespace dralaria.driver.ixdalin.module.api.requests.personnel;

/// <summary>
/// Query personnel info request object
/// </summary>
/// <param name="requestType">Query type</param>
/// <param name="requestData">Request data by query type</param>
/// <param name="token">Authorization token</param>
public record QueryPersonnelInfoRequest : BaseRequest
{
    public QueryPersonnelInfoRequest(PersonnelInfoRequestType requestType, string requestData, string token) : base(token)
    {
        // Only the EncodeNumber query type is handled. For any other type, requestData is dropped
        // and EncodeNumber stays null, so the JsonIgnore attribute leaves it out of the serialized
        // body.
        if (requestType == PersonnelInfoRequestType.EncodeNumber)
        {
            EncodeNumber = requestData;
        }
    }

    /// <summary>
    /// Api request URL to the controller unit
    /// </summary>
    public override string Url => "/Api/Personnel/QueryPersonnelInfo";

    /// <summary>
    /// Personnel's encode number
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string EncodeNumber { get; set; } = default!;
}
