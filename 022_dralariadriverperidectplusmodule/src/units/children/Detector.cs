/*
 * A detector unit located by its Address. Its states container is built from five state groups,
 * the last covering bus errors, and from an alarm list that includes UNKNOWN.
 */
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.peridect_plus.module.units.children;

public class Detector : BaseUnit,
    IDetector
{
    internal const string INTERNAL_TYPE = "DRALARIA_PERIDECT_PLUS_DETECTOR";
    public Detector(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, UnitType.DETECTOR, settings, createStatesContainer(uid, BindsState, Alarms)) { }

    /// <summary>
    /// Expression-bodied, so each access builds a new array; every inner array is one group handed
    /// to the container.
    /// </summary>
    private static string[][] BindsState => [
        [States.NORMAL, States.UNKNOWN, States.PREALARM],
        [States.NORMAL, States.UNKNOWN, States.ALARM1],
        [States.NORMAL, States.UNKNOWN, States.ALARM2],
        [States.ARM, States.DISARM],
        ["ACTIVE", States.UNKNOWN, States.DETECTION_BUS_ERROR]
    ];

    private static string[] Alarms => [
        States.UNKNOWN, States.PREALARM, States.ALARM1,
        States.ALARM2, States.DETECTION_BUS_ERROR
    ];

    /// <summary>
    /// Same inclusive test as BaseSegment.HasDetector, seen from the detector's side.
    /// </summary>
    public bool InSegment(ISegment segment) =>
        segment.StartAddress <= Address && !(Address > segment.EndAddress);
}
