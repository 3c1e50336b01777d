/*
 * Maps a device class identifier and a numeric status code reported for that device to one of the
 * string state constants, and classifies a state string as healthy or unhealthy. GetState picks a
 * per-class lookup table first and then the code within it, so the same number means different
 * states for different device families. CheckHealthByState takes a state string, typically one
 * returned by GetState, and treats a fixed set of seven states as unhealthy. Neither method keeps
 * state between calls, and neither throws for an unrecognised class or code: both fall back to
 * UNKNOWN or to healthy.
 */
namespace dralaria.driver.apacs.module.consts
{
    /// <summary>
    /// Holds the state vocabulary as string constants plus two stateless lookup methods; every
    /// value GetState returns is one of these constants.
    /// </summary>
    internal static class ApacsStates
    {
        /// <summary>
        /// Returned for status code 255 on any class, for any code a class table does not list, and
        /// for any unrecognised or null class id; CheckHealthByState counts it as unhealthy.
        /// </summary>
        internal const string UNKNOWN = "STATE_UNKNOWN";
        internal const string NO_CONNECTION = "STATE_NO_CONNECTION";
        /// <summary>
        /// Reached from different raw codes depending on the family: 1 for ANP, OSDP and AAM
        /// controllers and devices, 2 for YK controllers, 0 for MK controllers, and 30 for the MC
        /// input family.
        /// </summary>
        internal const string CONNECTED = "STATE_CONNECTED";
        /// <summary>
        /// Produced by TApcAAMDetector code 7 and TApcAAMDoorAC code 3; it is a separate value from
        /// ERROR_CONNECTION, and only ERROR_CONNECTION is in the unhealthy list, so
        /// CheckHealthByState reports this state as healthy.
        /// </summary>
        internal const string CONNECTION_ERROR = "STATE_CONNECTION_ERROR";
        internal const string ACTIVE = "STATE_ACTIVE";
        internal const string INACTIVE = "STATE_INACTIVE";
        internal const string LICENSE_ERROR = "STATE_LICENSE_ERROR";
        /// <summary>
        /// Only the AAM controller and arm station family produces this, from status code 100; it
        /// is not in the unhealthy list.
        /// </summary>
        internal const string DRIVER_MANAGER_NO_CONNECTION = "STATE_DRIVER_MANAGER_NO_CONNECTION";
        /// <summary>
        /// Produced by the held and forced door detectors for code 0, where 1 means ALARM and 2
        /// NOT_USED.
        /// </summary>
        internal const string RESET_ALARM = "STATE_RESET_ALARM";
        internal const string ALARM = "STATE_ALARM";
        internal const string FIRE_ALARM = "STATE_FIRE_ALARM";
        internal const string CLOSING_TIME_ALARM = "STATE_CLOSING_TIME_ALARM";
        internal const string BREAK_IN_OR_HOLD_ALARM = "STATE_BREAK_IN_OR_HOLD_ALARM";
        internal const string DOOR_BREAK_IN_ALARM_RESET = "STATE_DOOR_BREAK_IN_ALARM_RESET";
        internal const string DOOR_BREAK_IN_ALARM = "STATE_DOOR_BREAK_IN_ALARM";
        internal const string READY_TO_ARM = "STATE_READY_TO_ARM";
        internal const string NOT_READY_TO_ARM = "STATE_NOT_READY_TO_ARM";
        internal const string ARMED = "STATE_ARMED";
        internal const string MALFUNCTION = "STATE_MALFUNCTION";
        internal const string NOT_USED = "STATE_NOT_USED";
        internal const string DISABLED = "STATE_DISABLED";
        internal const string BUSY = "STATE_BUSY";
        internal const string EMPTY = "STATE_EMPTY";
        internal const string NORMAL_MODE = "STATE_NORMAL_MODE";
        internal const string OPEN = "STATE_OPEN";
        internal const string CLOSED = "STATE_CLOSED";
        internal const string DOOR_CLOSED = "STATE_DOOR_CLOSED";
        internal const string DOOR_OPEN = "STATE_DOOR_OPEN";
        internal const string DOOR_LOCKED = "STATE_DOOR_LOCKED";
        internal const string DOOR_UNLOCKED = "STATE_DOOR_UNLOCKED";
        /// <summary>
        /// The code direction differs by class: reader relays map 1 to POWER_ON and 0 to POWER_OFF,
        /// while TApcAAMOutputRelay and TApcAAMOutputLock map 0 to POWER_ON and 1 to POWER_OFF.
        /// </summary>
        internal const string POWER_ON = "STATE_POWER_ON";
        internal const string POWER_OFF = "STATE_POWER_OFF";
        internal const string LOCKED = "STATE_LOCKED";
        internal const string UNLOCKED = "STATE_UNLOCKED";
        internal const string KEY_RETURNED = "STATE_KEY_RETURNED";
        internal const string KEY_ISSUED = "STATE_KEY_ISSUED";
        internal const string KEY_LOCKED = "STATE_KEY_LOCKED";
        internal const string RETURN_TIME_ALARM = "STATE_RETURN_TIME_ALARM";
        /// <summary>
        /// Only YK controller classes produce this, from code 0; it is one of the unhealthy states.
        /// </summary>
        internal const string DEACTIVATED = "STATE_DEACTIVATED";
        internal const string ONLY_CARD = "STATE_ONLY_CARD";
        internal const string CARD_AND_PIN = "STATE_CARD_AND_PIN";
        internal const string ORGANIZATION_CODE = "STATE_ORGANIZATION_CODE";
        internal const string PIN_OR_CARD = "STATE_PIN_OR_CARD";
        internal const string DIGITAL_CARD_EMULATION = "STATE_DIGITAL_CARD_EMULATION";
        internal const string INPUT_GROUNDED = "STATE_INPUT_GROUNDED";
        internal const string INPUT_SHORT_CIRCUIT = "STATE_INPUT_SHORT_CIRCUIT";
        internal const string NOT_CONFIGURED = "STATE_NOT_CONFIGURED";
        /// <summary>
        /// Produced by the MC input family for code 20 and listed as unhealthy; the AIM/ANP reader
        /// inputs map the same code 20 to INPUT_ERROR, which is not in the unhealthy list.
        /// </summary>
        internal const string ERROR = "STATE_ERROR";
        internal const string ERROR_ID_DEVICE = "STATE_ERROR_ID_DEVICE";
        internal const string ERROR_WRONG_RESPONSE = "STATE_ERROR_WRONG_RESPONSE";
        /// <summary>
        /// Produced only by the MC input family for code 40; unlike CONNECTION_ERROR it makes
        /// CheckHealthByState return false.
        /// </summary>
        internal const string ERROR_CONNECTION = "STATE_ERROR_CONNECTION";
        internal const string COMMUNICATION_GAP = "STATE_COMMUNICATION_GAP";
        internal const string NOT_MASKABLE_INPUT_ALARM = "STATE_NOT_MASKABLE_INPUT_ALARM";
        internal const string ALARM_RELAY_ON = "STATE_ALARM_RELAY_ON";
        internal const string ALARM_RELAY_OFF = "STATE_ALARM_RELAY_OFF";
        internal const string LOCALLY_LINKED_TO_INPUTS = "STATE_LOCALLY_LINKED_TO_INPUTS";
        internal const string SHORT_CIRCUIT_TO_GROUND = "STATE_SHORT_CIRCUIT_TO_GROUND";
        internal const string SHORT_CIRCUIT = "STATE_SHORT_CIRCUIT";
        /// <summary>
        /// Produced for code 20 by the AIM and ANP reader input classes only; CheckHealthByState
        /// does not list it, so such an input counts as healthy.
        /// </summary>
        internal const string INPUT_ERROR = "INPUT_ERROR";
        internal const string GAP = "STATE_GAP";

        /// <summary>
        /// Resolves a state in two steps: the class id selects a group of one or more class ids
        /// that share a code table, then the status code selects the state within that table. Class
        /// ids are compared exactly and case-sensitively. A null class id matches no constant and
        /// falls through to the discard arm, so it yields UNKNOWN rather than an exception.
        /// Unlisted codes inside a known table also yield UNKNOWN. For example, ("TApcAAMDetector",
        /// 4) gives FIRE_ALARM, and ("TApcAAMDetector", 9) gives UNKNOWN.
        /// </summary>
        internal static string GetState(string classId, int statusCode)
        {
            // Checked before the class lookup, so code 255 yields UNKNOWN for every class id,
            // including unknown, empty or null ones.
            if (statusCode == 255)
                return UNKNOWN;

            // Tables are not interchangeable between families. Code 0 gives NO_CONNECTION for
            // TAplAAN100Contr, CONNECTED for TAplAIM1SLContr, DEACTIVATED for
            // TAplMCRemContrAIM4SLR, ARMED for TApcAAMDetector and NORMAL_MODE for TApcAAMDoorAC.
            // A class id added here must therefore be placed in the group whose numbering its
            // device uses, or a new arm must be added.
            return classId switch
            {
                // ANPReader State
                "TAplAAN100Contr" or
                "TAplAAN32Contr" => statusCode switch
                {
                    0 => NO_CONNECTION,
                    1 => CONNECTED,
                    2 => ACTIVE,
                    3 => INACTIVE,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },

                // YKController State
                "TAplMCRemContrAIM4SLR" or
                "TAplMCRemContrAIM2SLR" or
                "TAplMCRemContrAIM2DLR" or
                "TAplMCRemContrAMS100R" or
                "TAplMCRemContrCommonR" or
                "TAplMCRemContrAHI10R" or
                "TAplMCRemContrCommonRElev" or
                "TAplMCRemContrAnalogAlarm" or
                "TAplMCRemContrAP510_520R" or
                "TAplMCRemContrASA72" or
                "TAplMCRemContrDigitalAlarm" => statusCode switch
                {
                    0 => DEACTIVATED,
                    1 => NO_CONNECTION,
                    2 => CONNECTED,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },

                // MKAIMController or MKANPController
                "TAplAIM1SLContr" or
                "TAplAIM2SLContr" or
                "TAplAIM4SLContr" or
                "TAplAPN35Contr" => statusCode switch
                {
                    0 => CONNECTED,
                    1 => NO_CONNECTION,
                    2 => ACTIVE,
                    3 => INACTIVE,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },

                // AIMReader or ANPReader State
                "TAplAIMReader" or
                "TAplAPNReader" => statusCode switch
                {
                    0 => CLOSED,
                    1 => ONLY_CARD,
                    2 => PIN_OR_CARD,
                    3 => CARD_AND_PIN,
                    4 => OPEN,
                    5 => ORGANIZATION_CODE,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                // AIM-Reader input or ANP-Reader input
                "TAplAIMReaderInputTZ" or
                "TAplAIMReaderInput" or
                "TAplAPNReaderInput" => statusCode switch
                {
                    1 => ARMED,
                    2 => NOT_READY_TO_ARM,
                    3 => READY_TO_ARM,
                    10 => ALARM,
                    20 => INPUT_ERROR,
                    21 => SHORT_CIRCUIT,
                    23 => SHORT_CIRCUIT_TO_GROUND,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                //Power Detector
                "TApcAAMPowerDetector" or
                "TApcAAMAccDetector" => statusCode switch
                {
                    0 => ARMED,
                    1 => ALARM,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                //Tamper Detector
                "TApcAAMTamper" => statusCode switch
                {
                    0 => ARMED,
                    1 => ALARM,
                    8 => MALFUNCTION,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                // AplMCReader state
                "TAplMCReaderElev" or // YK_UZN
                "TAplMCReader" => statusCode switch
                {
                    0 => CLOSED,
                    1 => ONLY_CARD,
                    2 => PIN_OR_CARD,
                    3 => CARD_AND_PIN,
                    4 => OPEN,
                    5 => ORGANIZATION_CODE,
                    6 => DIGITAL_CARD_EMULATION,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                // AplMCReaderInput state
                "TAplMCHostInput" or
                "TAplMCReaderInputAux" or // pomocny vstup (indikace v SW)
                "TAplMCRemContrInput" or // input (YKInput)
                "TAplMCReaderInputM" or
                "TAplMCAlarmInput" or
                "TAplMCContrInput" or
                "TAplMCReaderInput" or
                "TAplMCRemContrInputComm" => statusCode switch
                {
                    0 => NOT_CONFIGURED,
                    1 => ARMED,
                    2 => NOT_READY_TO_ARM,
                    3 => READY_TO_ARM,
                    10 => ALARM,
                    11 => NOT_MASKABLE_INPUT_ALARM, //Additional input detects security break-in, but alarm is not tunable
                    20 => ERROR,
                    21 => INPUT_SHORT_CIRCUIT,
                    22 => COMMUNICATION_GAP,
                    23 => INPUT_GROUNDED,
                    30 => CONNECTED, //Communication is established
                    40 => ERROR_CONNECTION, //Communication with device was not established due to error
                    41 => ERROR_ID_DEVICE, //Communication with device was not established due to error in recieved device ID
                    42 => ERROR_WRONG_RESPONSE, //Communication with device was not established due to error in recieved device respond
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                // AplMCReaderRelay or AplAIMReaderRelayState
                "TAplAIMReaderRelay" or // AIM relay
                "TAplMCReaderRelay" => statusCode switch
                {
                    0 => POWER_OFF,
                    1 => POWER_ON,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
            
                // AplMCAlarmRelay State
                "TAplMCAlarmRelay" => statusCode switch
                {
                    0 => ALARM_RELAY_OFF,
                    1 => ALARM_RELAY_ON,
                    3 => LOCALLY_LINKED_TO_INPUTS,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                //OSDPDevice State
                "TApcAAMOSDPDevice_SIO" or
                "TApcAAMOSDPDevice_Reader" or
                "TApcAAMOSDPDevice_SDM2" => statusCode switch
                {
                    0 => NO_CONNECTION,
                    1 => CONNECTED,
                    2 => ACTIVE,
                    3 => INACTIVE,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                //Device State
                "TApcAAMIO_16_2" => statusCode switch
                {
                    0 => NO_CONNECTION,
                    1 => CONNECTED,
                    2 => ACTIVE,
                    3 => INACTIVE,
                    5 => LICENSE_ERROR,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                //Controller State
                "TApcAAMControllerAC1" or
                "TApcAAMControllerAC2" or
                "TApcAAMControllerAC1Slave" or
                "TApcAAMControllerAC2Slave" or
                "TApcAAMControllerACSlave" or
                "TApcAAMControllerAC" or
                "TApcAAMControllerKG" or
                "TApcAAMControllerTX" or
                "TApcAAMControllerDC" or
                "TApcAAMArmStation" or
                "TApcAAMArmStationSlave" => statusCode switch
                {
                    0 => NO_CONNECTION,
                    1 => CONNECTED,
                    2 => ACTIVE,
                    3 => INACTIVE,
                    5 => LICENSE_ERROR,
                    100 => DRIVER_MANAGER_NO_CONNECTION,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                //Detector
                "TApcAAMDetector" => statusCode switch
                {
                    0 => ARMED,
                    1 => ALARM,
                    2 => NOT_READY_TO_ARM,
                    3 => READY_TO_ARM,
                    4 => FIRE_ALARM,
                    5 => BUSY,
                    6 => DISABLED,
                    7 => CONNECTION_ERROR,
                    8 => MALFUNCTION,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                "TApcAAMDoorAC" => statusCode switch
                {
                    0 => NORMAL_MODE,
                    1 => DOOR_LOCKED,
                    2 => DOOR_UNLOCKED,
                    3 => CONNECTION_ERROR,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                "TApcAAMDoorAC_RelayMain" or
                "TApcAAMDoorAC_RelayExt" => statusCode switch
                {
                    0 => UNLOCKED,
                    1 => LOCKED,
                    2 => NOT_USED,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                "TApcAAMDoorAC_HeldDet" or
                "TApcAAMDoorAC_ForceDet" => statusCode switch
                {
                    0 => RESET_ALARM,
                    1 => ALARM,
                    2 => NOT_USED,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                "TApcAAMDoorAC_DC" => statusCode switch
                {
                    0 => CLOSED,
                    1 => OPEN,
                    2 => NOT_USED,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                "TApcAAMOutputRelay" or
                "TApcAAMOutputLock" => statusCode switch
                {
                    0 => POWER_ON,
                    1 => POWER_OFF,
                    5 => BUSY,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                "TApcAAMDoorKG" => statusCode switch
                {
                    0 => DOOR_CLOSED,
                    1 => DOOR_OPEN,
                    2 => ALARM,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                "TApcAAMKeyKG" => statusCode switch
                {
                    0 => KEY_RETURNED,
                    1 => KEY_ISSUED,
                    2 => ALARM,
                    3 => KEY_LOCKED,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                "TApcAAMTXSlot" or
                "TApcAAMRackDC" => statusCode switch
                {
                    0 => EMPTY,
                    1 => BUSY,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                "TApcAAMTXSlot_DC" or
                "TApcAAMRackDC_DC" => statusCode switch
                {
                    0 => CLOSED,
                    1 => OPEN,
                    2 => DOOR_BREAK_IN_ALARM,
                    3 => CLOSING_TIME_ALARM,
                    255 => UNKNOWN,
                    _ => UNKNOWN
                },
                //Unknown class
                _ => UNKNOWN
            };
        }

        /// <summary>
        /// Returns false only when the given string equals one of seven listed state constants, and
        /// true for everything else. This includes alarm, malfunction, license error and connection
        /// error states, strings that are not constants of this class, and null, since the list
        /// contains no null entry. The result depends only on the exact string value, so it works
        /// on any output of GetState without knowing the class id.
        /// </summary>
        internal static bool CheckHealthByState(string state)
        {
            // Rebuilt on every call with a collection expression; the seven entries are the
            // complete definition of unhealthy, so adding a state here is the only change needed
            // to make it fail the health check.
            List<string> unhealthyStates =
            [
                UNKNOWN,
                INACTIVE,
                DEACTIVATED,
                ERROR,
                ERROR_CONNECTION,
                NO_CONNECTION,
                DISABLED
            ];
            // The comparison uses the default ordinal string equality of List.Contains. For
            // example, GetState("TAplMCRemContrCommonR", 1) gives NO_CONNECTION, which is listed,
            // so this returns false; GetState("TApcAAMIO_16_2", 5) gives LICENSE_ERROR, which is
            // not listed, so this returns true.
            return !unhealthyStates.Contains(state);
        }
    }
}
