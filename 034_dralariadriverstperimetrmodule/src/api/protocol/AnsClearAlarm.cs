/*
 * Parses the clear-alarm reply: once Response.Parse accepts the header and CRC, reads the loop
 * number at offset 6.
 */
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol;

class AnsClearAlarm : Response
{
    private ushort _numberOfAlarmLoop;
    internal override bool Parse(byte[] message)
    {
        if (base.Parse(message))
        {
            _numberOfAlarmLoop = GetUshort(message, 6);
            return true;
        }
        return false;
    }
}
