/*
 * Handles a fixed-length text field. Both directions use the same length, so packed output and
 * unpacked input cover the same span.
 */
namespace dralaria.driver.rubezh_08.module.transport.helpers;

internal class StringConfigProperty : ConfigProperty
{
    private int _startByte;
    private int _length;

    public StringConfigProperty(int startByte, int length) : base(startByte)
    {
        _startByte = startByte;
        _length = length;
    }

    public override string Unpack(byte[] raw)
    {
        return ProtocolUtils.UnpackRubegString(raw, _startByte, _length);
    }

    public override byte[] Pack(string value)
    {
        // Packing needs only the length. The offset matters only when unpacking from the whole
        // record.
        return ProtocolUtils.PackRubegString(value, _length);
    }
}
