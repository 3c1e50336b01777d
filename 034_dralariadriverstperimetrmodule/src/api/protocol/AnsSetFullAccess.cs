/*
 * Parses the full-access reply: after base validation, State is true when byte 6 is nonzero.
 */
using System;

namespace dralaria.driver.st_perimetr.module.api.protocol;

class AnsSetFullAccess: Response
{
    internal bool State { get; private set; }
    
    internal override bool Parse(byte[] message)
    {
        if (base.Parse(message))
        {
            State = Convert.ToBoolean(message[6]);
            return true;
        }
        return false;
    }
}
