/*
 * Five-byte zone record with command 0x1901: the address, a use flag, a bit byte, the train mask
 * and the executor address.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;

namespace dralaria.driver.perco.module.api.model.v2.config.resource;

internal class ZoneConfig : IPercoData<IEnumerable<byte>> {
    internal const ushort CMND = 0x1901;
    private readonly IZone _zone;
    public ushort RealSize => 5;

    public ushort Command => CMND;

    internal ZoneConfig(IZone zone) { _zone = zone; }

    public IEnumerable<byte> Serialize() {
        // Both flags shift into bit 2, so secAl is 4 if either flag is true and 0 if neither is.
        byte secAl = (byte)((_zone.SecondUse ? 1 : 0) << 2);
        secAl |= (byte)((_zone.SilenAlarm ? 1 : 0) << 2);
        // IsUse maps to 2 or 0. GetExec must return an object here, because its Address is read.
        return new byte[] { _zone.Address, (byte)(_zone.IsUse ? 2 : 0), secAl, _zone.GetTrainMask(), _zone.GetExec().Address };
    }
}
