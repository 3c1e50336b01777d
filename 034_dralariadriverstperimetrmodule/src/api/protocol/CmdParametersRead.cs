/*
 * Base for parameter-read commands. It builds an 11-byte frame with the loop number high byte
 * first at offsets 6 and 7, the parameter id at 8 and the CRC at 9 and 10. Subclasses choose the
 * parameter id and the reply type T.
 */
using System;
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol;

abstract class CmdParametersRead<T> : Request<T> where T : AnsParametersRead, new()
{
    private ushort _numberLoopAlarm;
    private byte _parameter;
    public CmdParametersRead(byte addressDevice, ushort numberLoopAlarm, byte parameter)
    {
        AddressDevice = addressDevice;
        Command = Convert.ToUInt16(PackageRequests.CMD_PARREAD);
        Length = 11;
        _numberLoopAlarm = numberLoopAlarm;
        _parameter = parameter;
    }
    protected override void setData(byte[] array)
    {
        array[6] = Convert.ToByte(_numberLoopAlarm >> 8);
        array[7] = Convert.ToByte(_numberLoopAlarm & 0xFF);
        array[8] = _parameter;
    }
}
