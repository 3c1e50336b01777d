/*
 * Common base for panel, area and zone items. It forwards identity and settings to IxrarenUnit and
 * exposes _vanderbiltId, which subclasses read from settings in their constructors.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.vanderbilt.module.impl.items
{
    public abstract class VanderbiltBaseItem : IxrarenUnit, IVanderbiltUnit
    {
        protected int _vanderbiltId;
        public int VanderbiltId { get { return _vanderbiltId; } }

        protected VanderbiltBaseItem(string uid, string internalType, UnitType unitType, ISettings settings, string name)
            : base(uid, internalType, name, unitType, settings)
        {
        }
    }
}
