/*
 * Builds an alarm record from a terminal alarm DTO, keeping the alarm time, the raw port string
 * and the id of the object that raised it. IsActual compares the alarm time with a given login
 * time. GetState parses the port as two underscore-separated integers and maps the first one to an
 * alarm state constant.
 */
using dralaria.driver.lpa.module.consts;

namespace dralaria.driver.lpa.module.models;

public class LpaAlarm
{
    public DateTime Time { get; private set; }
    public string Port { get; private set; }
    public string InitiatorLpaObjectId { get; private set; }

    public LpaAlarm(LpaTerminalAlarmDTO alarmDTO)
    {
        Port = alarmDTO.Port;
        Time = alarmDTO.Time;
        InitiatorLpaObjectId = alarmDTO.GetObjectId();
    }

    /// <summary>
    /// The comparison is inclusive, so an alarm stamped exactly at loginTime counts as actual.
    /// </summary>
    public bool IsActual(DateTime loginTime)
    {
        return Time >= loginTime;
    }

    public string GetState()
    {
        // Port must split into exactly two parts: "3_7" gives type 3 and io 7, while "3" or
        // "3_7_1" throws FormatException.
        string[] parts = Port.Split('_');
        if (parts.Length != 2)
            throw new FormatException($"Incorrect format of port. Expected = TYPE_IO. Actual = {Port}");

        // Both parts must be integers, otherwise InvalidOperationException is thrown before any
        // state is chosen.
        if (!int.TryParse(parts[0], out int type))
            throw new InvalidOperationException($"Incorrect type of parts[0]. Expected int. Actual = {parts[0]}");

        if (!int.TryParse(parts[1], out int io))
            throw new InvalidOperationException($"Incorrect type of parts[1]. Expected int. Actual = {parts[1]}");
            
        // Only the type number decides the result, and the io number does not change it. For
        // example, "10_2" returns the short-circuit state.
        switch (type)
        {
            case 1:
                return LpaStates.ALARM_IO_INPUT;
            case 2:
                return LpaStates.ALARM_TAMPER;
            case 3:
                return LpaStates.ALARM_LOOP_DETECTION;
            case 4:
                return LpaStates.ALARM_NOISE;
            case 5:
                return LpaStates.ALARM_PATROL;
            case 6:
                return LpaStates.ALARM_IO_OUTPUT;
            case 7:
                return LpaStates.ALARM_POWER_AMPLIFIER;
            case 8:
                return LpaStates.ALARM_PARTITION;
            case 9:
                return LpaStates.ALARM_POWER;
            case 10:
                return LpaStates.ALARM_SHORT_CIRCUIT;
            case 11:
                return LpaStates.ALARM_OPEN_CIRCUIT;
            case 12:
                return LpaStates.ALARM_GROUNDING;
            case 16:
                return LpaStates.ALARM_KEYWORDS;
            case 17:
                return LpaStates.ALARM_PICKUP;
            case 18:
                return LpaStates.ALARM_POWER_FAILURE;
            case 19:
                return LpaStates.ALARM_SHIFT;
            // Type numbers with no case, such as 13 to 15, 20 or a negative value, give the
            // unknown alarm state instead of throwing.
            default:
                return LpaStates.ALARM_UNKNOW;
        }
    }
}
