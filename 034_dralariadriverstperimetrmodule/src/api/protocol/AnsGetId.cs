/*
 * Parses the identification reply: after base validation, the word at offset 6 becomes the
 * protocol id and the word at offset 8 the version; on failure it returns false with both unset.
 */
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.api.protocol;

class AnsGetId : Response
{
    internal ProtocolId Id { get; private set; }
    private ushort _version;
    internal override bool Parse(byte[] message)
    {
        if (base.Parse(message))
        {
            Id = (ProtocolId)GetUshort(message, 6);
            _version = GetUshort(message, 8);
            return true;
        }
        return false;
    }
}
