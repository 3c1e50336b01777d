namespace dralaria.driver.selnora.module.api.Realtime.Enums;

/// <summary>
/// Driver managet device types
/// </summary>
public enum DeviceType
{
    /// <summary>
    /// Values are numbered from zero in declaration order, so a new member belongs at the end.
    /// </summary>
    Door,

    Output,

    Floor,

    Input,

    Panel,

    Reader
}
