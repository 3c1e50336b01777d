/*
 * Reads a device name only when one flag byte in the record holds a given value, and writes names
 * without any such check.
 */
namespace dralaria.driver.rubezh_08.module.transport.helpers;

internal class AdaptableNameConfigProperty : ConfigProperty
{
    private int _checkedByte;
    private ushort _fireValue;

    public AdaptableNameConfigProperty(int startByte, int checkedByte, ushort fireValue) : base(startByte)
    {
        _checkedByte = checkedByte;
        _fireValue = fireValue;
    }

    public override string Unpack(byte[] raw)
    {
        // The raw byte is widened and compared with the ushort. For example, with checkedByte 3
        // and fireValue 1, a record whose byte 3 is 0 unpacks to an empty string.
        if (raw[_checkedByte] != _fireValue)
        {
            return string.Empty;
        }

        return ProtocolUtils.UnpackRubegName(raw, StartByte);
    }

    public override byte[] Pack(string value)
    {
        return ProtocolUtils.PackRubegName(value);
    }
}
