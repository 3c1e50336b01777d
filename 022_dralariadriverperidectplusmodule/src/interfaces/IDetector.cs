/*
 * A base unit that answers, as a bool, whether it belongs to a given ISegment.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.peridect_plus.module.interfaces;

public interface IDetector: IBaseUnit
{
    bool InSegment(ISegment segment);
}
