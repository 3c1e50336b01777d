/*
 * Two commands that each read parameter 224 of a loop and decode the reply as start and end
 * channel numbers through AnsPathParametersRead.
 */
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol;

class CmdPathParametersRead : CmdParametersRead<AnsPathParametersRead>
{
    public CmdPathParametersRead(byte addressDevice , ushort numberLoopAlarm) : base(addressDevice, numberLoopAlarm,224)
    {
    }
}
class CmdChannelCountParametersRead : CmdParametersRead<AnsPathParametersRead>
{
    public CmdChannelCountParametersRead(byte addressDevice , ushort numberLoopAlarm) : base(addressDevice, numberLoopAlarm,224)
    {
    }
}
