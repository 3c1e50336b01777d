namespace dralaria.driver.zkteco.module.services.server.models.requests;

/// <summary>
/// Wiegand reader configuration model
/// </summary>
/// <param name="Id">device ID</param>
/// <param name="ReaderId">reader ID</param>
/// <param name="DeviceId">device ID</param>
/// <param name="WiegandFormatId">wiegand format</param>
/// <param name="ParityVerify">parity verify mode</param>
/// <param name="ReversalType">reversal</param>
internal record struct WiegandReaderModel(int Id, int ReaderId, int DeviceId, int WiegandFormatId, bool ParityVerify = false, bool ReversalType = false) : IPushIndexedMessage
{
    /// <inheritdoc />
    /// <remarks>
    /// Example command structure <br/>
    /// C:{id}:DATA UPDATE ReaderWGFormat ReaderID={readerId}\tDevID={deviceId}\tWGFormatID={formatId}\tParityVerifyDisable={0|1}\tReversalType={0|1}
    /// </remarks>
    public string GetCommand()
    {
        // Fields are tab-separated, so the first part must keep its trailing \t. Id only prefixes
        // the command, while DeviceId goes into DevID. Flags are written as 1 or 0, e.g.
        // ReversalType=0 when false.
        return $"C:{Id}:{Constants.COMMAND_DATA_UPDATE} ReaderWGFormat ReaderID={ReaderId}\tDevID={DeviceId}\t" +
                $"WGFormatID={WiegandFormatId}\tParityVerifyDisable={(ParityVerify ? 1 : 0)}\tReversalType={(ReversalType ? 1 : 0)}";
    }
}
