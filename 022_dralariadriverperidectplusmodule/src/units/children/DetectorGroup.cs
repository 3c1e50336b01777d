/*
 * A detector group is a BaseSegment, so it has an inclusive address range. It uses the same four
 * state groups and alarm list as Segment; unlike Detector, it has no bus-error group.
 */
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.peridect_plus.module.units.children;

public class DetectorGroup : BaseSegment,
    IDetectorGroup
{
    internal const string INTERNAL_TYPE = "DRALARIA_PERIDECT_PLUS_DETECTOR_GROUP";
    public DetectorGroup(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, settings, createStatesContainer(uid, BindsState, Alarms)) { }

    private static string[][] BindsState => [
        [States.NORMAL, States.UNKNOWN, States.PREALARM],
        [States.NORMAL, States.UNKNOWN, States.ALARM1],
        [States.NORMAL, States.UNKNOWN, States.ALARM2],
        [States.ARM, States.DISARM]
    ];

    /// <summary>
    /// UNKNOWN is listed as an alarm here, as it is for Detector and Segment.
    /// </summary>
    private static string[] Alarms => [
        States.PREALARM, States.ALARM1, States.ALARM2, States.UNKNOWN
    ];
}
