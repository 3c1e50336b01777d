namespace RunModule;

internal enum ADCState
{
    Initial,
    Requested,
    Fault,
    Completed
}

internal enum OrionMessageTypes
{
    Warning,
    Error,
    Information,
    Confirmation,
    Custom
}

/// <summary>
/// The values are explicit and not contiguous. Reordering members keeps them, but editing a number
/// changes it.
/// </summary>
internal enum OrionObjectTypes
{
    Partition = 2,
    // Вход
    Input = 3,
    // Устройство
    Device = 4,
    // Считыватель
    Reader = 8,
    // Выход
    Relay = 9,
    // Точка входа/выхода
    AccessPoint = 12,
    // Группа тревог
    Group = 17
}

/// <summary>
/// Actions of the panel's loop control command (19), sent as its action number.
/// </summary>
internal enum rsCommandInputShleifControl
{
    RS_INSHLEIF_ADD = 1,
    RS_INSHLEIF_DEL = 2,
    RS_INSHLEIF_GROUP_ADD = 3,
    RS_INSHLEIF_GROUP_DEL = 4,
    RS_INSHLEIF_RESET_ALARM = 5,
    RS_INSHLEIF_ON_AUTO = 6,
    RS_INSHLEIF_OFF_AUTO = 7
}

internal static class AccessGroups
{
    /// <summary>
    /// What a row of the group accesses table grants: the object types of OrionObjectTypes.
    /// </summary>
    internal enum MODE
    {
        PARTER = 2,
        ACCESS_TIMEZONE = 5,
        PASS_CONFIG = 12,
        GROUP = 17
    }
}

internal static class Orion2Config
{
    /// <summary>
    /// A timezone holds at most 10 intervals, so its id times 10 plus the interval index is unique.
    /// </summary>
    internal const int TableIdMultiplier = 10;
}
