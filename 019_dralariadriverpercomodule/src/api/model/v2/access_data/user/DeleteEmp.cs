/*
 * Record with command 0x1001 whose size is eight bytes per card; three cards give 24.
 */
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2.access_data.user;
internal class DeleteEmp: IPercoData<IEnumerable<byte>> {
    internal const ushort CMND = 0x1001;
    private int _countCards;
    private TypeCard _typeCard;

    public ushort Command => CMND;

    public ushort RealSize => (ushort)(_countCards * 8);
}
