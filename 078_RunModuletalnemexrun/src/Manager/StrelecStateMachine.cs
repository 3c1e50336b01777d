/*
 * Tags every incoming state with an alarm level before the base class handles it. The rule set
 * comes from the runtime type of the unit given at construction, using the three level mappings in
 * AlarmLevelExtension.
 */
using dralaria.driver.adapter.abstractions;
using dralaria.primitives.poco.interfaces.messages;
using RunModule.talnemex_run.Devices;
using SharpUtils;

namespace RunModule.talnemex_run.Manager;
internal class StrelecStateMachine: TreeBaseStates
{
    private readonly TreeBase _unit;

    public StrelecStateMachine(TreeBase unit) => _unit = unit;

    public override bool Update(IState state)
    {
        AlarmLevel alarmLevel;
        // Cases are tested in order by type. A unit whose type matches none of them always gets
        // Normal, whatever its state.
        switch (_unit)
        {
            case StrelecGroupPartitions:
            case StrelecLocalPartition:
            case StrelecPartition:
                alarmLevel = AlarmLevelExtension.GetPartitionAlarmLevel(state);
                break;
            case StrelecDevice:
            case StrelecRadioDevicePro:
            case StrelecLineDevice:
            case StrelecObjectWithLAddress:
                alarmLevel = AlarmLevelExtension.GetDeviceAlarmLevel(state);
                break;
            case StrelecGroupOutputs:
                alarmLevel = AlarmLevelExtension.GetGroupOutputAlarmLevel(state);
                break;
            default:
                alarmLevel = AlarmLevel.Normal;
                break;
        }
        // The state is wrapped in a new record with Level set, and the base method's result is
        // returned as is.
        return base.Update(new StateRecord(state)
        {
            Level = alarmLevel
        });
    }
}
