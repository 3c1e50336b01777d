namespace dralaria.driver.zkteco.module.services.server.models.requests;

/// <summary>
/// Set multi card on argument
/// </summary>
/// <param name="Id">device ID</param>
internal record struct SetMultiCardOn(int Id) : IPushIndexedMessage
{
    /// <inheritdoc />
    /// <remarks>
    /// Example command structure <br/>
    /// C:{id}:SET OPTIONS MulCardUserFunOn=1
    /// </remarks>
    public string GetCommand() => $"C:{Id}:SET OPTIONS MulCardUserFunOn=1";
}
