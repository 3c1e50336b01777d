/*
 * Bit-flag license features: each nonzero member is a distinct power of two, so values combine by
 * bitwise OR.
 */
using System;

namespace dralaria.driver.selnora.module.api.rest.enums;

[Flags]
public enum LicenseFeatures
{
    NoFeatures = 0,

    Essentials = 1,

    Small = 2,

    Mid = 4,

    Enterprise = 8,

    MultiCardFormat = 16,

    Additional5Partitions = 32,

    Additional10Partitions = 64,

    Additional20Partitions = 128,

    Large = 256
}
