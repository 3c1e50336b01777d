/*
 * A door unit: a numbered unit fixed to internal type AX_HIKVISION_ACS_DOOR and UnitType.Lock,
 * with no members of its own.
 */
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.hikvision.acs.module.units;

internal class DoorUnit(string uid, string name, ISettings @params, IStates states) :
    NumberedUnit(uid, "AX_HIKVISION_ACS_DOOR", name, UnitType.Lock, @params, states), IDoorUnit
{
}
