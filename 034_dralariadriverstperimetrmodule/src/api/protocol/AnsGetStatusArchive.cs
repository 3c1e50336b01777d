/*
 * Parses the archive status reply: after base validation it reads four words at offsets 6, 8, 10
 * and 12 as archive volume, current size, unsent message count and oldest message number.
 */
namespace dralaria.driver.st_perimetr.module.api.protocol;

class AnsGetStatusArchive : Response
{
    public ushort _volumeArchive;
    public ushort _currentSizeArchive;
    public ushort _quantityNotSentMessage;
    public ushort _numberOldestMessage;

    internal override bool Parse(byte[] message)
    {
        if (base.Parse(message))
        {
			_volumeArchive = GetUshort(message, 6);
			_currentSizeArchive = GetUshort(message, 8);
			_quantityNotSentMessage = GetUshort(message, 10);
			_numberOldestMessage = GetUshort(message, 12);
            return true;
        }
        return false;
    }
}
