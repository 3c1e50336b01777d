/*
 * Byte-sized message type codes, numbered 1 to 9 with no zero member.
 */
namespace dralaria.driver.st_perimetr.module.api.enums;

internal enum MessageTypePUI : byte
{
    ALARM = 1,
    FAULT = 2,
    OPENING = 3,
    CONNECTION_LOSS = 4,
    POWER_REDUCTION = 5,
    SUBSTITUTION = 6,
    OPERATOR_ACTIONS = 7,
    REMOTE_CONTROL = 8,
    NOISE = 9
}
