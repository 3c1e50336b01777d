namespace dralaria.driver.zkteco.module.services.server.models.requests;

/// <summary>
/// Set multi access card on argument
/// </summary>
/// <param name="Id">device ID</param>
/// <param name="enable">multi card turned on: true | off: false</param>
internal record struct SetMultiAccessCard(int Id, bool enable = false) : IPushIndexedMessage
{
    /// <inheritdoc />
    /// <remarks>
    /// Example command structure <br/>
    /// C:{id}:SET OPTIONS Door1MultiCardOpenDoor={0|1}
    /// </remarks>
    public string GetCommand() => $"C:{Id}:SET OPTIONS Door1MultiCardOpenDoor={(enable ? 1 : 0)}";
}
