/*
 * Models the LCD as a Service unit, internal type SATEL2_LCD; its Update merges a state into the
 * inherited list and reports the outcome.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.satel2.module.units
{
    /// <summary>
    /// <i>Польский контроллер интегрированной системы безопасности и мониторинга</i>
    /// <see href="https://satel.pl/en/catalog/"/>
    /// </summary>
    public class LCD:BaseUnit
    {
        public LCD(string uid, string name, ISettings @params) : base(uid, "SATEL2_LCD", name, UnitType.Service, @params)
        {
        }

        public IStates? Update(IState state)
        {
            // On false the caller gets null; on true, the complete list of current states.
            if (!ListCurrentStates.Update(state))
                return null;

            return ListCurrentStates;
        }
    }
}
