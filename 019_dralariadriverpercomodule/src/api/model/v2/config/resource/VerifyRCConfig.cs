/*
 * Eight-byte verify record with command 0x1801, built from a verify config and an RC flag.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;

namespace dralaria.driver.perco.module.api.model.v2.config.resource;

internal class VerifyRCConfig : IPercoData<IEnumerable<byte>> {
    internal ushort CMND = 0x1801;
    private IVerifyConfig _verifiesReader;
    private bool _isRC;
    public ushort RealSize => 8;
    public ushort Command => CMND;

    internal VerifyRCConfig(IVerifyConfig verifiesReader, bool isRC) { _verifiesReader = verifiesReader; _isRC = isRC; }

    public IEnumerable<byte> Serialize() {
        // The flag bit goes to position 1, so byte 2 is 2 when _isRC is false and 0 when it is
        // true.
        List<byte> res = new() { _verifiesReader.Address, 0, (byte)((_isRC ? 0 : 1) << 1) };
        // Only the high byte of the mask is written; for example, mask 0x1234 gives 0x12.
        res.Add((byte)((_verifiesReader.VerifyMask >> 8) & 0xFF));
        // Three zero bytes follow, then the verify time as the eighth byte.
        res.AddRange(new byte[] { 0, 0, 0, _verifiesReader.VerifyTime });
        return res;
    }
}
