/*
 * Builds the 10-byte request for one archived message, writing the message number high byte first
 * at offsets 6 and 7; the reply is parsed as AnsGetMessageArchive.
 */
using System;
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol;

class CmdGetMessageArchive : Request<AnsGetMessageArchive>
{
    public CmdGetMessageArchive(byte addressDevice, ushort numberMessage)
    {
        AddressDevice = addressDevice;
        Command = Convert.ToUInt16(PackageRequests.CMD_GET_MES_ARCHIVE);
        Length = 10;
        _numberMessage = numberMessage;
    }

    private ushort _numberMessage;

    protected override void setData(byte[] array)
    {
        array[6] = Convert.ToByte(_numberMessage >> 8);
        array[7] = Convert.ToByte(_numberMessage & 0xFF);
    }
}
