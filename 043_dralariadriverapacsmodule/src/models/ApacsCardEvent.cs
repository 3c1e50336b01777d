using System;
using System.Text.Json.Serialization;
using dralaria.driver.apacs.module.utils;

namespace dralaria.driver.apacs.module.models;

// BT_EVENT_DEFINITION
record ApacsCardEvent
{
    /// <summary>
    /// Every string defaults to empty rather than null, so a property missing from the JSON still
    /// reads as an empty string.
    /// </summary>
    public  string   msgType { get; init; } = string.Empty;           // EventMsgType_PassagePermit
    public string strEventTypeID { get; init; } = string.Empty;        // 1

    /// <summary>
    /// Use this time for the event date; dtRegisterTime is only the logging time on the driver
    /// server and may differ.
    /// </summary>
    public DateTime dtRealDateTime { get; init; }       //.NET Ticks = APACS real time event occurred: Use this for date/time field.  Only this date/time field should be used as Other field's time is just logging time on different driver server (could be different from .NET ticks above)

    public DateTime dtRegisterTime { get; init; }       //.NET Ticks = APACS normal log time: Not to use, as it is not real time when event occurred. Only use this if you need to bypass the system logic and treat it as new event in new date time.

    public string   SysAddrInitObj { get; init; } = string.Empty;      // Initiator object System address. This is SysAddress field in AP_ACU, AP_DOR table
    public string   strInitObjName { get; init; } = string.Empty;      // Reader Name

    /// <summary>
    /// Card number is kept as long, with a custom converter, so that large card numbers are not
    /// rounded; -1 remains when the property is absent.
    /// </summary>
    public string SysAddrEventID { get; init; } = string.Empty;        // Reader Event System address.  This is SysAddress field in BT_EV_DOR table

    // ideally this should be of type ulong, but the json response has number like "24848431928032245" which is over
    // uint64 max range into double so it gets converted to 24848431928032240 which is wrong, we need to get a json library that
    // can tackle strings into large numbers instead of converting it to Double OR Tell customer to use string in this case
    [JsonConverter(typeof(CardNumberJsonConverter))]
    public long u64CardNumber { get; init; } = -1;              // 1234 - Card uid ,,

    public string SysAddrCard   { get; init; } = string.Empty;        // Null if no card was read.  Same as SysAddress field in BT_CH_CARD table

    public string SysAddrHolder          { get; init; } = string.Empty;   // Null if card does not have holder assigned
    public string strHolderName          { get; init; } = string.Empty;   // APACS field = strPersonShortName
    /// <summary>
    /// Defaults to false when the property is absent.
    /// </summary>
    public bool        isOffLineEvent      { get; init; }
}
