/*
 * Notification kinds without labels, numbered 0 to 3 in declaration order.
 */
namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum NotificationTypeEnum
{
    OnOff,
    NormalFailure,
    NormalAlarm,
    Query
}
