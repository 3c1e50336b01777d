using System;

namespace dralaria.driver.apacs.module.models;

// BT_EVENT_DEFINITION
record ApacsLoginEvent(string   msgType,
                       string   strEventTypeID,       // 100
                       DateTime dtRealDateTime,       // APACS real time event occurred: Use this for date/time field.  Only this date/time field should be used as Other field's time is just logging time on different driver server (could be different from .NET ticks above)
                       DateTime dtRegisterTime,       // APACS normal log time: Not to use, as it is not real time when event occurred. Only use this if you need to bypass the system logic and treat it as new event in new date time.
                       string   SysAddrInitObj,       // Initiator object System address. This is SysAddress field in AP_ACU, AP_DOR table
                       string   strInitObjName,       // Client Name
                       string   SysAddrEventID,       // SysAddress field in BT_EV_LOGIN table
                       int      bLoginMode,           // WebOperator...
                       string   strPcName,            // Client's PC Name
                       string   strSystemLogin,       // SYSTEM account name
                       string   strAppUID              // client application unique ID
                      ) ;
