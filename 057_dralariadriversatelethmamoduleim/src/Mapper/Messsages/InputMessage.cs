/*
 * Input part of a message: nested analog settings, created empty, plus a notification type code
 * and a reset-alarm flag.
 */
namespace dralaria.driver.satel_ethma.module.impl.Mapper.Messsages
{
    internal class InputMessage
    {
        public AnalogInputMessage AnalogInputMessage { get; set; } = new();
        public int NotificationTypeControl { get; set; }
        public bool ResetAlarmEnableControl { get; set; }
    }
}
