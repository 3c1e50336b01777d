/*
 * Settings for interpreting register data: a reverse flag, a numeric type and a format variant.
 */
using dralaria.driver.modbus.module.consts;

namespace dralaria.driver.modbus.module.interfaces.units;

public interface IInterpretable
{
    bool Reverse { get; }
    InterpretationType InterpretationType { get; }
    InterpretationFormat InterpretationFormat { get; }
}
