using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.rubezh_08.module.consts;

internal static class States
{
    internal const string UNKNOWN = "UNKNOWN";
    internal const string OBTAINED = "OBTAINED";
    internal const string CONNECTED = "CONNECTED";
    internal const string DISCONNECTED = "DISCONNECTED";

    /// <summary>
    /// Maps a state string to an alarm level. Matching is exact and case-sensitive, and any
    /// unlisted state, including null, gives NONE.
    /// </summary>
    internal static AlarmLevel GetAlarmLevel(string state)
    {
        // Only Alarm or NONE ever result. CONNECTED, NORM and the Su tamper states fall
        // through to NONE.
        return state switch
        {
            DISCONNECTED => AlarmLevel.Alarm,
            Zone.ALARMED or Zone.DETACHED or Zone.TROUBLED or Zone.LOSTED or Zone.ATTENTIONED or Zone.FIRED => AlarmLevel.Alarm,
            "STATE8305" or "STATE0105" or "STATE8306" or 
                "STATE0906" or "STATE8307" or "STATE0607" or 
                "STATE0807" or "STATE830A" or "STATE090A" or 
                "STATE0104" or "STATE0604" or "STATE0904" or 
                "STATE0504" or "STATE0109" or "STATE0603" or 
                "STATE0303" or "STATE0203" or "STATE090B" or 
                "STATE090C" or "STATE090D" or "STATE090E" or 
                "STATE090F" or "STATE0302" or "STATE0202" or 
                "STATE0808" => AlarmLevel.Alarm,
            _ => AlarmLevel.NONE
        };
    }

    internal static class Su
    {
        internal const string TAMPER_OPENED = "TAMPER_OPENED";
        internal const string TAMPER_CLOSED = "TAMPER_CLOSED";
    }

    internal static class Zone
    {
        internal const string NORM = "NORM";
        internal const string ALARMED = "ALARMED";
        internal const string DETACHED = "DETACHED";
        /// <summary>
        /// The spelling "LOSTED" is part of the matched string, so changing it changes which states
        /// map to Alarm.
        /// </summary>
        internal const string LOSTED = "LOSTED";
        internal const string TROUBLED = "TROUBLED";
        internal const string ARMED = "ARMED";
        internal const string DISARMED = "DISARMED";
        internal const string ATTENTIONED = "ATTENTIONED";
        internal const string FIRED = "FIRED";
        internal const string READY = "READY";
        internal const string NOT_READY = "NOT_READY";
    }
}
