/*
 * Immutable positional record holding one door lock event, with its real time and registered time
 * kept as separate DateTime values.
 */
using System;

namespace dralaria.driver.apacs.module.models

{
    internal record ApacsDoorLockEvent(string msgType, string strEventTypeID, DateTime dtRealDateTime,
        DateTime dtRegisterTime, string SysAddrInitObj,
        string strInitObjName, string SysAddrEventID, string SysAddrRelay, string strRelayName);
}
