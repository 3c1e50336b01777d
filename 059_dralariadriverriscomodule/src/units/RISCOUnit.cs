/*
 * Base for RISCO units that reads the unit's panel number from its settings once, at construction.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.risco.module.units;

public abstract class RISCOUnit : IxrarenUnit
{
    public int Number { get; private set; }
    protected RISCOUnit(string uid, string internalType, string name, UnitType type, ISettings @params) : base(uid, internalType, name, type, @params)
    {
        // Read from the "number" setting and fixed afterwards, since the setter is private.
        Number = @params.Get<int>(Const.PRM_NUMBER);
    }
}
