/*
 * Builds the 8-byte archive status query with no payload; AnsGetStatusArchive parses the reply.
 */
using System;
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol;

class CmdGetStatusArchive : Request<AnsGetStatusArchive>
{
    public CmdGetStatusArchive(byte addressDevice)
    {
        AddressDevice = addressDevice;
        Command = Convert.ToUInt16(PackageRequests.CMD_GET_STATUS_ARCHIVE);
        Length = 8;
    }
}
