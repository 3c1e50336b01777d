/*
 * Four indexed door commands share the form "C:{Id}:CONTROL DEVICE" and differ only in the fixed
 * digits around the address. The address is zero-padded to two digits, so Id 7 and Address 3 give
 * "C:7:CONTROL DEVICE 01030100". Values above 99 print all their digits and lengthen the string.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

internal record struct CloseDoorModel
    (int Id, int Address) : IPushIndexedMessage
{
    public string GetCommand() => $"C:{Id}:CONTROL DEVICE 01{Address:D2}0100";
}
internal record struct EnableNormalOpenModel
    (int Id, int Address) : IPushIndexedMessage
{
    public string GetCommand() => $"C:{Id}:CONTROL DEVICE 04{Address:D2}0100";
}
internal record struct DisableNormalOpenModel
    (int Id, int Address) : IPushIndexedMessage
{
    /// <summary>
    /// Differs from the enable command only in its last four digits, 0000 instead of 0100.
    /// </summary>
    public string GetCommand() => $"C:{Id}:CONTROL DEVICE 04{Address:D2}0000";
}
internal record struct HandleDoorAlarmModel
    (int Id, int Address) : IPushIndexedMessage
{
    public string GetCommand() => $"C:{Id}:CONTROL DEVICE 02{Address:D2}0000";
}
