/*
 * String keys for an input object's properties, covering its device number, state reversal,
 * extra-event emulation, off and on texts, notification type and alarm reset.
 */
namespace dralaria.driver.dea_security_fusion.module.consts;

public static class InputProperties
{
    public const string DeviceNumber = "device_number";
    public const string ReverseStates = "reverse_states";
    public const string EmulateExtraEvents = "emulate_extra_events";
    public const string OffStateDescription = "off_state_description";
    public const string OnStateDescription = "on_state_description";
    public const string NotificationType = "notification_type";
    public const string ResetAlarm = "reset_alarm";
}
