/*
 * A RISCO partition unit that adds nothing and hands all constructor arguments to RISCOUnit.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.risco.module.units;
public class Part : RISCOUnit
{
    public Part(string uid, string internalType, string name, UnitType type, ISettings @params) : base(uid, internalType, name, type, @params)
    {
    }
}
