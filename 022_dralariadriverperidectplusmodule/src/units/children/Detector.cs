using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.peridect_plus.module.units.children;

/// <summary>
/// A single detector on the line. Its states combine alarm levels, arming, and health of the
/// detection bus.
/// </summary>
public class Detector : BaseUnit,
    IDetector
{
    internal const string INTERNAL_TYPE = "DRALARIA_PERIDECT_PLUS_DETECTOR";
    public Detector(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, UnitType.DETECTOR, settings, createStatesContainer(uid, BindsState, Alarms)) { }

    /// <summary>
    /// NORMAL and UNKNOWN appear in several bindings so that each can clear any alarm level.
    /// ARM/DISARM stays independent of the alarm states.
    /// </summary>
    private static string[][] BindsState => [
        [Driver.NORMAL, Driver.UNKNOWN, Driver.PREALARM],
        [Driver.NORMAL, Driver.UNKNOWN, Driver.ALARM1],
        [Driver.NORMAL, Driver.UNKNOWN, Driver.ALARM2],
        [Driver.ARM, Driver.DISARM],
        ["ACTIVE", Driver.UNKNOWN, Driver.DETECTION_BUS_ERROR]
    ];

    private static string[] Alarms => [
        Driver.UNKNOWN, Driver.PREALARM, Driver.ALARM1,
        Driver.ALARM2, Driver.DETECTION_BUS_ERROR
    ];

    /// <summary>
    /// Uses the same inclusive address range test as BaseSegment.HasDetector.
    /// </summary>
    public bool InSegment(ISegment segment) =>
        segment.StartAddress <= Address && !(Address > segment.EndAddress);
}
