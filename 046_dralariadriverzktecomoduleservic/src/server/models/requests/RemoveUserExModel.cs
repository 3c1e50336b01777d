namespace dralaria.driver.zkteco.module.services.server.models.requests;

/// <summary>
/// Remove extuser command argument
/// </summary>
/// <param name="Id">device ID</param>
/// <param name="UserId">user ID</param>
public record struct RemoveUserExModel(int Id, int UserId) : IPushIndexedMessage
{
    /// <inheritdoc />
    /// <remarks>
    /// Examples command structure <br/>
    /// C:{id}:DATA DELETE extuser Pin={userId}
    /// </remarks>
    public string GetCommand() => $"C:{Id}:{Constants.COMMAND_DATA_DELETE} extuser Pin={UserId}";
}
