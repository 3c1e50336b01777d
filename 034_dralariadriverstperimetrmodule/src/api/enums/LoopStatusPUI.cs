/*
 * Bit flags for loop state, so several conditions combine in one value; zero means disarmed, with
 * no flag set.
 */
using System;

namespace dralaria.driver.st_perimetr.module.api.enums;

[Flags]
public enum LoopStatusPUI
{
    DISARMED = 0x0,
    PROTECT_1 = 0x1,
    PROTECT_2 = 0x2,
    ALARM_1 = 0x4,
    ALARM_2 = 0x8,
    OPENING = 0x10,
    MALFUNCTION = 0x20,
    VOLTAGE_DROP = 0x40,
    NOISE = 0x80,
    CONNECTION_LOSS = 0x100,
    FAKED = 0x200
}
