/*
 * A base unit with start and end addresses, a Description, and a HasDetector test that mirrors
 * IDetector.InSegment.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.peridect_plus.module.interfaces;

public interface ISegment: IBaseUnit
{
    int StartAddress { get; }
    int EndAddress { get; }
    string Description { get; }
    bool HasDetector(IDetector detector);
}
