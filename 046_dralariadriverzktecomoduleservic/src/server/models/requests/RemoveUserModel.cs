namespace dralaria.driver.zkteco.module.services.server.models.requests;

/// <summary>
/// Remove User command argument
/// </summary>
/// <param name="Id">device ID</param>
/// <param name="UserId">user ID</param>
public record struct RemoveUserModel(int Id, int UserId) : IPushIndexedMessage
{
    /// <inheritdoc />
    /// <remarks>
    /// Examples command structure <br/>
    /// C:{id}:DATA DELETE user Pin={userId}
    /// </remarks>
    public string GetCommand() => $"C:{Id}:{Constants.COMMAND_DATA_DELETE} user Pin={UserId}";
}
