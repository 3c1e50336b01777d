namespace dralaria.driver.zkteco.module.services.server.models.requests;

/// <summary>
/// Remove ex users command argument
/// </summary>
/// <param name="Id">device ID</param>
public record struct RemoveExUsersModel(int Id) : IPushIndexedMessage
{
    /// <inheritdoc />
    /// <remarks>
    /// Examples command structure <br/>
    /// C:{id}:DATA DELETE extuser *
    /// </remarks>
    public string GetCommand() => $"C:{Id}:{Constants.COMMAND_DATA_DELETE} extuser *";
}
