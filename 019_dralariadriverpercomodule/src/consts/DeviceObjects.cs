/*
 * Device type identifiers; ConfigResponseConverter compares DeviceOutput.DeviceType against
 * several of them and passes DEVICE as the first argument of each unit it creates for a device.
 */
namespace dralaria.driver.perco.module.consts;
internal static class DeviceObjects
{
    internal const string DEVICE = "DRALARIA_PERCO";
    internal const string PAD = "DRALARIA_PERCO_PAD";
    internal const string PAD_SYS_AREA = "DRALARIA_PERCO_PADS_SYS";
    internal const string PAD_INPUTS_AREA = "DRALARIA_PERCO_PADS_INPUTS";
    internal const string PAD_OUTPUTS_AREA = "DRALARIA_PERCO_PADS_OUTPUTS";
    /// <summary>
    /// For these four pad types ConfigResponseConverter appends the localized "function" setting to
    /// the unit name.
    /// </summary>
    internal const string PAD_SYS_INPUT = "DRALARIA_PERCO_PAD_SYS_INPUT";
    internal const string PAD_SYS_OUTPUT = "DRALARIA_PERCO_PAD_SYS_OUTPUT";
    internal const string PAD_INPUT = "DRALARIA_PERCO_PAD_INPUT";
    internal const string PAD_OUTPUT = "DRALARIA_PERCO_PAD_OUTPUT";
    internal const string INPUT = "DRALARIA_PERCO_INPUT";
    /// <summary>
    /// OUTPUT, TRAIN, ZONE, ALARM_GEN and AF_INPUT use a PERCOS20V2_ prefix instead of
    /// DRALARIA_PERCO, so matching on a prefix would miss them.
    /// </summary>
    internal const string OUTPUT = "PERCOS20V2_OUTPUT";
    internal const string TRAIN = "PERCOS20V2_TRAIN";
    internal const string ZONE = "PERCOS20V2_ZONE";
    internal const string READER = "DRALARIA_PERCO_READER";
    internal const string READER_OBJ = "DRALARIA_PERCO_READER_OBJ";
    internal const string ALCOBARYER = "DRALARIA_PERCO_ALCOBARYER";
    internal const string EXTERNAL_DEVICE = "DRALARIA_PERCO_EXTERNAL_DEVICE";
    internal const string REMOTE_CONTROLLER = "DRALARIA_PERCO_REMOTE_CONTROLLER";
    internal const string EXECUTOR = "DRALARIA_PERCO_EXEC";
    internal const string ALARM_GEN = "PERCOS20V2_ALARMGEN";
    internal const string AF_INPUT = "PERCOS20V2_AF_INPUT";
}
