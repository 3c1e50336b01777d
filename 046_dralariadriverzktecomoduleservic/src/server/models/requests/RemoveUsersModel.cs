namespace dralaria.driver.zkteco.module.services.server.models.requests;

/// <summary>
/// Remove Users command argument
/// </summary>
/// <param name="Id">device ID</param>
public record struct RemoveUsersModel(int Id) : IPushIndexedMessage
{
    /// <inheritdoc />
    /// <remarks>
    /// Examples command structure <br/>
    /// C:{id}:DATA DELETE user *
    /// </remarks>
    public string GetCommand() => $"C:{Id}:{Constants.COMMAND_DATA_DELETE} user *";
}
