/*
 * A plain segment: it has an inclusive address range from BaseSegment and the same four state
 * groups and alarm list as DetectorGroup, but it does not implement IDetectorGroup.
 */
using dralaria.driver.peridect_plus.module.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.peridect_plus.module.units.children;

public class Segment : BaseSegment
{
    internal const string INTERNAL_TYPE = "DRALARIA_PERIDECT_PLUS_SEGMENT";
    public Segment(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, settings, createStatesContainer(uid, BindsState, Alarms)) { }

    private static string[][] BindsState => [
        [States.NORMAL, States.UNKNOWN, States.PREALARM],
        [States.NORMAL, States.UNKNOWN, States.ALARM1],
        [States.NORMAL, States.UNKNOWN, States.ALARM2],
        [States.ARM, States.DISARM]
    ];

    /// <summary>
    /// Includes UNKNOWN as an alarm, as Detector and DetectorGroup do.
    /// </summary>
    private static string[] Alarms => [
        States.PREALARM, States.ALARM1, States.ALARM2, States.UNKNOWN
    ];
}
