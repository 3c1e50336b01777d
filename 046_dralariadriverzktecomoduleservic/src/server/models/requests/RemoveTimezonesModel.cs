namespace dralaria.driver.zkteco.module.services.server.models.requests;

/// <summary>
/// Remove Timezones command argument
/// </summary>
/// <param name="Id">device ID</param>
public record struct RemoveTimezonesModel(int Id) : IPushIndexedMessage
{
    /// <inheritdoc />
    /// <remarks>
    /// Examples command structure <br/>
    /// C:{id}:DATA DELETE timezone *
    /// </remarks>
    public string GetCommand() => $"C:{Id}:{Constants.COMMAND_DATA_DELETE} timezone *";
}
