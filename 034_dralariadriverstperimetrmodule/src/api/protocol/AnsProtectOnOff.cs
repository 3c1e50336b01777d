/*
 * Parses the arm or disarm reply: given a valid base frame longer than 8 bytes, it reads the loop
 * number at offset 6 and the protect status byte at offset 8.
 */
namespace dralaria.driver.st_perimetr.module.api.protocol;

class AnsProtectOnOff : Response
{
    private ushort _numberAlarmLoop;
    internal AnsProtectOnOffState _protectStatus;
    internal override bool Parse(byte[] message)
    {
        if (base.Parse(message) && message.Length > 8)
        {
            _numberAlarmLoop = GetUshort(message, 6);
            _protectStatus = (AnsProtectOnOffState)message[8];
            return true;
        }
        return false;
    }
}
