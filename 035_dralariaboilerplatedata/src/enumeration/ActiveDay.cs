/*
 * Days of the week, each stored as a single bit in one byte, so any set of days fits in one value.
 */
namespace dralaria.boilerplate.data.enumeration;

using System;

[Flags]
public enum ActiveDay : byte
{
    Never = 0,
    Monday = 1 << 0,
    Tuesday = 1 << 1,
    Wednesday = 1 << 2,
    Thursday = 1 << 3,
    Friday = 1 << 4,
    Saturday = 1 << 5,
    Sunday = 1 << 6,
    /// <summary>
    /// Bits 0 to 6 together make 127, and bit 7 is unused. For example, Monday | Friday is 1 + 16 =
    /// 17.
    /// </summary>
    Everyday = Monday | Tuesday | Wednesday | Thursday | Friday | Saturday | Sunday
}
