/*
 * Reads start and end channel numbers from a path parameter reply, once the base class has filled
 * Parameters with at least six bytes.
 */
using System;

namespace dralaria.driver.st_perimetr.module.api.protocol;

class AnsPathParametersRead : AnsParametersRead
{
    internal sbyte StartNumberChannel;
    internal sbyte EndNumberChannel;
    
    internal override bool Parse(byte[] message)
    {
        if (base.Parse(message) && Parameters.Length >= 6)
        {
            StartNumberChannel = (sbyte)Parameters[4];
            // Each signed byte moves one step away from zero: 2 becomes 3, -2 becomes -3, and 0
            // stays 0.
            StartNumberChannel = (sbyte)(Math.Sign(StartNumberChannel) * (Math.Abs(StartNumberChannel) + 1));
            EndNumberChannel = (sbyte)Parameters[5];
            EndNumberChannel = (sbyte)(Math.Sign(EndNumberChannel) * (Math.Abs(EndNumberChannel) + 1));
            return true;
        }
        return false;
    }

}
