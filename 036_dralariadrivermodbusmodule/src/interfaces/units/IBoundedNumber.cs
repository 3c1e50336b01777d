/*
 * Interval-typed number with lower and upper bounds held as doubles.
 */
namespace dralaria.driver.modbus.module.interfaces.units;

public interface IBoundedNumber : IInterval
{
    double MinValue { get; }
    double MaxValue { get; }
}
