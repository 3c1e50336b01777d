/*
 * Int-backed card formats; members after Hikvision (zero) take implicit values one through six in
 * declaration order.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.acs.module.models;

internal enum CardFormat
    : int
{
    Hikvision = 0,
    Wiegand26Str,
    Wiegand26Dec,
    Wiegand32Str,
    Wiegand32Dec,
    Mifare,
    MifareLeadingZeros,
}
