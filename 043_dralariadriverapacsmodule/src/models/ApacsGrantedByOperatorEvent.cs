/*
 * Holds one access grant made by an operator as an immutable positional record: event type, both
 * time stamps, initiating object, event address and the granting operator.
 */
using System;

namespace dralaria.driver.apacs.module.models;

/// <summary>
/// Two instances compare equal only when all nine positional values match, both time stamps
/// included.
/// </summary>
record ApacsGrantedByOperatorEvent(string  msgType,
                                   string  strEventTypeID,
                                   DateTime dtRealDateTime,
                                   DateTime dtRegisterTime,
                                   string  SysAddrInitObj,
                                   string  strInitObjName,
                                   string  SysAddrEventID,
                                   string  SysAddrOperator,
                                   string  strOperatorName) ;
