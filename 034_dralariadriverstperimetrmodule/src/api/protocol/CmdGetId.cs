/*
 * Builds the 8-byte id query, which is header and CRC only, so setData is not overridden.
 */
using System;
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol;

class CmdGetId : Request<AnsGetId>
{
    public CmdGetId(byte addressDevice)
    {
        AddressDevice = addressDevice;
        Command = Convert.ToUInt16(PackageRequests.CMD_GET_ID);
        Length = 8;
    }
}
