/*
 * Event types for the steam detector system; the single member serializes as its EnumMember value
 * and carries a Description key.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace dralaria.driver.integral.module.utils;

public enum IntegralSteamDetectorTypeEvent
{
    /// <summary>
    /// Обнаружение.
    /// </summary>
    [EnumMember(Value = "EVENTDETECT")]
    [Description("Event.Detect")]
    Detect,
    
}
