/*
 * Int-backed APBMode values with explicit numbers: Disabled is zero, Local is one.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.acs.module.models;

internal enum APBMode
    : int
{
    Disabled = 0,
    Local = 1,
}
