/*
 * Builds the 8-byte status query with no payload; AnsGetStatus parses its reply into loop devices.
 */
using System;
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol
{
    class CmdGetStatus : Request<AnsGetStatus>
    {
        public CmdGetStatus(byte addressDevice)
        {
            AddressDevice = addressDevice;
            Command = Convert.ToUInt16(PackageRequests.CMD_GET_STATUS);
            Length = 8;
        }
    }
}
