/*
 * Builds the 10-byte clear-alarm command for one loop. The loop number goes high byte first at
 * offsets 6 and 7, and Request.ToCommandByteArray adds the header and puts the CRC in the last two
 * bytes.
 */
using System;
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol;

class CmdClearAlarm : Request<AnsClearAlarm>
{
    private ushort _numberOfAlarmLoop;
    public CmdClearAlarm(byte addressDevice, ushort numberOfAlarmLoop)
    {
        AddressDevice = addressDevice;
        _numberOfAlarmLoop = numberOfAlarmLoop;
        Command = Convert.ToUInt16(PackageRequests.CMD_CLEAR_ALARM);
        Length = 10;
    }
    protected override void setData(byte[] array)
    {
        array[6] = Convert.ToByte(_numberOfAlarmLoop >> 8);
        array[7] = Convert.ToByte(_numberOfAlarmLoop & 0xFF);
    }
}
