/*
 * A RISCO unit kind that adds nothing and passes every constructor argument to RISCOUnit.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.risco.module.units;
public class Output : RISCOUnit
{
    public Output(string uid, string internalType, string name, UnitType type, ISettings @params) : base(uid, internalType, name, type, @params)
    {
    }
}
