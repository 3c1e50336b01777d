/*
 * A RISCO zone unit with no behaviour of its own beyond the RISCOUnit base constructor.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.risco.module.units;
public class Zone : RISCOUnit
{
    public Zone(string uid, string internalType, string name, UnitType type, ISettings @params) : base(uid, internalType, name, type, @params)
    {
    }
}
