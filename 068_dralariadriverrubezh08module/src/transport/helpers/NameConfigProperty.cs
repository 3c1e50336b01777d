/*
 * Reads and writes a device name at a fixed offset through the ProtocolUtils name routines,
 * without checking any other byte of the record.
 */
namespace dralaria.driver.rubezh_08.module.transport.helpers;

internal class NameConfigProperty : ConfigProperty
{
    public NameConfigProperty(int startByte) : base(startByte)
    {
    }

    public override string Unpack(byte[] raw)
    {
        return ProtocolUtils.UnpackRubegName(raw, StartByte);
    }

    public override byte[] Pack(string value)
    {
        return ProtocolUtils.PackRubegName(value);
    }
}
