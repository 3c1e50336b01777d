namespace dralaria.driver.zkteco.module.services.server.models.requests;

/// <summary>
/// Remove timezone command argument
/// </summary>
/// <param name="Id">device ID</param>
/// <param name="TimeZoneId">timezone id</param>
public record struct RemoveTimezoneModel(int Id, string TimeZoneId) : IPushIndexedMessage
{
    /// <inheritdoc />
    /// <remarks>
    /// Examples command structure <br/>
    /// C:{id}:DATA DELETE timezone TimezoneId={timeZoneId}
    /// </remarks>
    public string GetCommand() => $"C:{Id}:{Constants.COMMAND_DATA_DELETE} timezone TimezoneId={TimeZoneId}";
}
