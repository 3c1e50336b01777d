/*
 * Immutable positional record holding one event's message type, event type, real and registration
 * times, initiating object and event address.
 */
using System;

namespace dralaria.driver.apacs.module.models
{
    internal record ApacsEvent(
        string msgType,
        string strEventTypeID,
        DateTime dtRealDateTime,
        DateTime dtRegisterTime,
        string SysAddrInitObj,
        string strInitObjName,
        string SysAddrEventID
    );
}
