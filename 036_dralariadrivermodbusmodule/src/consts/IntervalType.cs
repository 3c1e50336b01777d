/*
 * Two interval kinds, Alarm and Normal, as exposed by IInterval.
 */
namespace dralaria.driver.modbus.module.consts
{
    public enum IntervalType
    {
        Alarm,
        Normal
    }
}
