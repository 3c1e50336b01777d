/*
 * Parses the status reply into a list of loop devices. After the base checks, the word at offset 6
 * gives the loop count, and each loop takes six bytes from offset 8: address, protocol type and
 * state. LoopDeviceFactory turns each one into an AlarmDevice.
 */
using System.Collections.Generic;
using dralaria.driver.st_perimetr.module.api.devices;
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol;

class AnsGetStatus : Response
{
    private ushort _numberOfAlarmLoops;
    public List<AlarmDevice> ListAlarmLoops { get; private set; }

    public AnsGetStatus()
    {
        ListAlarmLoops = new List<AlarmDevice>(32);
    }
    
    internal override bool Parse(byte[] message)
    {
        if (base.Parse(message))
        {
            _numberOfAlarmLoops = GetUshort(message, 6);
            // The loop also stops once a six-byte record would run past the buffer, so a short
            // frame yields fewer loops than the count claims; loop i needs at least 14 + 6i bytes.
            for (var i = 0; i < _numberOfAlarmLoops && 14 + i * 6 <= message.Length; i++)
            {
                var addLoop = GetUshort(message, 8+i*6);
                var typeLoop = (ProtocolId)GetUshort(message, 10+i*6);
                var stateLoop = (LoopStatusPUI)GetUshort(message, 12+i*6);
                ListAlarmLoops.Add((AlarmDevice)LoopDeviceFactory.Create(addLoop, typeLoop, stateLoop));
            }
            return true;
        }
        return false;
    }
}
