/*
 * Represents the panel itself as a controller unit. It never sets _vanderbiltId, so VanderbiltId
 * stays 0.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.vanderbilt.module.impl.items
{
    public class PanelItem : VanderbiltBaseItem
    {
        public PanelItem(string uid, ISettings settings, string name)
            : base(uid, "VANDERBILT_PANEL", UnitType.Controller, settings, name)
        {
        }
    }
}
