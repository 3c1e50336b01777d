/*
 * Builds the 12-byte frame with the loop number high byte first at offsets 6 and 7, the channel at
 * 8, and 1 for on or 0 for off at 9, followed by the CRC at 10 and 11.
 */
using System;
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol;

/// <summary>
/// Arms or disarms one channel of a loop.
/// </summary>
class CmdProtectOnOff : Request<AnsProtectOnOff>
{
    private ushort _numberAlarmLoop;
    private bool _protect;
    private byte _channel;

    internal CmdProtectOnOff(byte addressDevice, ushort numberAlarmLoop, ushort channel, bool protect)
    {
        AddressDevice = addressDevice;
        Command = Convert.ToUInt16(PackageRequests.CMD_PROTECT_ON_OFF);
        Length = 12;
        _numberAlarmLoop = numberAlarmLoop;
        _protect = protect;
        // Only the low byte of channel is kept, so 300 is sent as 44.
        _channel = (byte)channel;
    }

    protected override void setData(byte[] array)
    {
        array[6] = Convert.ToByte(_numberAlarmLoop >> 8);
        array[7] = Convert.ToByte(_numberAlarmLoop & 0xFF);
        array[8] = _channel;
        array[9] = (byte)(_protect ? 1 : 0);
    }
}
