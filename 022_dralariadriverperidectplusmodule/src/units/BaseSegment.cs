/*
 * A unit that covers a range of detector addresses taken from its settings, with each bound
 * falling back to 0 when unset.
 */
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using static dralaria.driver.peridect_plus.module.consts.Params;

namespace dralaria.driver.peridect_plus.module.units;

public abstract class BaseSegment(string uid, string unitType, string name, ISettings settings, IStates states)
        : BaseUnit(uid, unitType, name, UnitType.Area, settings, states),
            ISegment
{
    public int StartAddress => Settings.Get(DETECTOR_START_ADDRESS, 0);
    public int EndAddress => Settings.Get(DETECTOR_END_ADDRESS, 0);
    public string Description => string.Empty;

    /// <summary>
    /// Both bounds are inclusive: with start 10 and end 20, address 20 matches and 21 does not. If
    /// start exceeds end, no address matches.
    /// </summary>
    public bool HasDetector(IDetector detector) =>
        StartAddress <= detector.Address && !(detector.Address > EndAddress);
}
