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
