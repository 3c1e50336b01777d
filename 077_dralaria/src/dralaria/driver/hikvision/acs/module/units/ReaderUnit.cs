/*
 * A reader unit of the default unit type that reports whether it is biometric, judged by its
 * number or its name.
 */
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.hikvision.acs.module.units;

internal class ReaderUnit(string uid, string name, ISettings @params, IStates states) :
    NumberedUnit(uid, "AX_HIKVISION_ACS_READER", name, UnitType.DEFAULT, @params, states), IReaderUnit
{
    public bool Biometrical
    {
        get 
        {
            // Number 1 is biometric whatever the name. For example, reader 2 named DS-K1201A is
            // biometric by name, but reader 2 named DS-K1101 is not.
            if (Number == 1)
                return true;

            // These StartsWith calls are case-sensitive and compare using the current culture.
            return Name.StartsWith("DS-K1201") || Name.StartsWith("DS-K1200");
        }
    }
}
