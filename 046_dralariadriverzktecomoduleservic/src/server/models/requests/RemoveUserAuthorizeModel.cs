namespace dralaria.driver.zkteco.module.services.server.models.requests;

/// <summary>
/// Remove user authorize command argument
/// </summary>
/// <param name="Id">device ID</param>
public record struct RemoveUserAuthorizeModel(int Id) : IPushIndexedMessage
{
    /// <inheritdoc />
    /// <remarks>
    /// Examples command structure <br/>
    /// C:{id}:DATA DELETE userauthorize *
    /// </remarks>
    public string GetCommand() => $"C:{Id}:{Constants.COMMAND_DATA_DELETE} userauthorize *";
}
