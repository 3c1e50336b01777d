using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using dralaria.primitives;
using HikSDKWrapper.isapi.models;
using HikSDKWrapper.utils;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Primitives;
using static HikSDKWrapper.SDKConsts;

namespace HikSDKWrapper
{
    #region SDK constants

    /// <summary>
    /// This is a holder for constants only. It is made visible unqualified through the static using
    /// directive, so these names must not clash with names in the wrapper types.
    /// </summary>
    abstract class SDKConsts
    {
        protected SDKConsts()
        {
        }

        internal const string TIME_FORMAT = @"HH:mm:ss";
        internal const string LOCAL_DATE_TIME_FORMAT = @"yyyy-MM-ddTHH:mm:ss";
        /// <summary>
        /// The zzz offset makes this format round-trip the local offset. The local format has none,
        /// so its values are interpreted by the device's own clock.
        /// </summary>
        internal const string UTC_DATE_TIME_FORMAT = @"yyyy-MM-dd'T'HH:mm:sszzz";

        /// <summary>
        /// Max rights numbers assigned to a Card
        /// </summary>
        internal const int MAX_RIGHT = 32;
        /// <summary>
        ///  Resource Name
        /// </summary>
        internal const int NAME_LEN = 32;

        /// <summary>
        /// User password
        /// </summary>
        internal const int PASSWD_LEN = 16;

        /// <summary>
        /// Mac address
        /// </summary>
        internal const int MACADDR_LEN = 6;
        /// <summary>
        /// Maximum video channels
        /// </summary>
        internal const int MAX_ALARMHOST_VIDEO_CHAN = 64;
        /// <summary>
        /// Card No length
        /// </summary>
        internal const int ACS_CARD_NO_LEN = 32;
        /// <summary>
        /// Employee No length
        /// </summary>
        internal const int NET_SDK_EMPLOYEE_NO_LEN = 32;
        /// <summary>
        /// Device name length
        /// </summary>
        internal const int MAX_DEVNAME_LEN = 32;

        /// <summary>
        /// UUID length
        /// </summary>
        internal const int NET_SDK_UUID_LEN = 36;

        /// <summary>
        /// Device ID length
        /// </summary>
        internal const int DEV_ID_LEN = 32;


        internal const int MAX_DOOR_CODE_LEN = 8;

        /// <summary>
        /// Max door lock code length
        /// </summary>
        internal const int MAX_LOCK_CODE_LEN = 8;
        /// <summary>
        /// Error information
        /// </summary>
        internal const int ERROR_MSG_LEN = 32;
        /// <summary>
        /// Log information size
        /// </summary>
        internal const int LOG_INFO_LEN = 11840;
        /// <summary>
        /// Resource Name - Limit is 16, not 32 as other name length constants
        /// </summary>
        internal const int MAX_NAMELEN = 16;
        /// <summary>
        /// Serial Number
        /// </summary>
        internal const int SERIALNO_LEN = 48;
        /// <summary>
        /// Short Serial Number
        /// </summary>
        internal const int SERIALNO_LEN_SHORT = 16;
        /// <summary>
        /// Group name maximum length
        /// </summary>
        internal const int GROUP_NAME_LEN = 32;

        /// <summary>
        /// Maximum number of alarm inputs
        /// </summary>
        internal const int MAX_ALARMHOST_ALARMIN_NUM = 512;

        /// <summary>
        /// Maximum number of alarm outputs
        /// </summary>
        internal const int MAX_ALARMHOST_ALARMOUT_NUM = 512;

        /// <summary>
        /// Maximum nodes in point-to-point anti-sneak anti-passback array
        /// </summary>
        internal const int MAX_SNEAK_PATH_NODE = 8;
        /// <summary>
        /// Maximum numbers of readers in door entry/exit array
        /// </summary>
        internal const int MAX_READER_ROUTE_NUM = 16;
        /// <summary>
        /// Max groups in inter-lock multi door group list
        /// </summary>
        internal const int MAX_MULTI_DOOR_INTERLOCK_GROUP = 8;
        /// <summary>
        /// Maximum number of door supported in a single multi door inter-lock group
        /// </summary>
        internal const int MAX_INTER_LOCK_DOOR_NUM = 8;
        /// <summary>
        /// Resource (Door, Reader) names length
        /// </summary>
        internal const int DOOR_NAME_LEN = 32;
        /// <summary>
        /// Max network device name length
        /// </summary>
        internal const int NET_DEV_NAME_LEN = 64;
        /// <summary>
        /// Stress password length
        /// </summary>
        internal const int STRESS_PASSWORD_LEN = 8;
        /// <summary>
        /// Super password length
        /// </summary>
        internal const int SUPER_PASSWORD_LEN = 8;
        /// <summary>
        /// Door Unlocking Password Length
        /// </summary>
        internal const int UNLOCK_PASSWORD_LEN = 8;
        /// <summary>
        /// Local controller names length
        /// </summary>
        internal const int LOCAL_CONTROLLER_NAME_LEN = 32;
        /// <summary>
        /// Network device type name length
        /// </summary>
        internal const int NET_DEV_TYPE_NAME_LEN = 64;
        /// <summary>
        /// File Path length
        /// </summary>
        internal const int MAX_FILE_PATH_LEN = 256;
        /// <summary>
        /// Network Device number length
        /// </summary>
        internal const int MAX_DEV_NUMBER_LEN = 32;
        /// <summary>
        /// Notice Number length
        /// </summary>
        internal const int MAX_NOTICE_NUMBER_LEN = 32;
        /// <summary>
        /// License length
        /// </summary>
        internal const int MAX_LICENSE_LEN = 16;

        internal const int MAX_CASE_SENSOR_NUM = 8;

        /// <summary>
        /// Actual doors supported on ANDVR
        /// </summary>
        internal const int MAX_DOOR_NUM_REAL = 4;
        /// <summary>
        /// Max doors supported by host
        /// </summary>
        internal const int MAX_DOOR_NUM_32 = 32;

        internal const int MAX_DOOR_NUM_256 = 256;

        internal const int MAX_GROUP_NUM_128 = 128;

        /// <summary>
        /// Card password len
        /// </summary>
        internal const int CARD_PASSWORD_LEN = 8;

        internal const int MAX_CARD_RIGHT_PLAN_NUM = 4;

        /// <summary>
        /// Max supported readers
        /// </summary>
        internal const int MAX_CARD_READER_NUM_512 = 512;

        /// <summary>
        /// Actual readers supported on ANDVR
        /// </summary>
        internal const int MAX_CARD_READER_NUM_REAL = 8;
        /// <summary>
        /// Max finger print length
        /// </summary>
        internal const int MAX_FINGER_PRINT_LEN = 768;
        /// <summary>
        /// Max fingerprints stored per card info
        /// </summary>
        internal const int MAX_FINGER_PRINT_NUM = 10;

        internal const int NET_DVR_DEV_ADDRESS_MAX_LEN = 129;

        internal const int NET_DVR_LOGIN_USERNAME_MAX_LEN = 64;
        internal const int NET_DVR_LOGIN_PASSWD_MAX_LEN = 64;

        internal const int CARD_READER_DESCRIPTION = 32;

        internal const int GROUP_COMBINATION_NUM = 8;


        internal const int NET_SDK_MULTI_CARD_GROUP_NUM_20 = 20;
        #region Function command and switch

        /// <summary>
        /// Get SDK Events & associated info
        /// </summary>
        internal const uint NET_DVR_GET_ACS_EVENT = 2514;

        /// <summary>
        /// Get group configuration
        /// </summary>
        internal const uint NET_DVR_GET_GROUP_CFG = 2112;
        /// <summary>
        /// Set group configuration
        /// </summary>
        internal const uint NET_DVR_SET_GROUP_CFG = 2113;
        /// <summary>
        /// Get multi-card configuration
        /// </summary>
        internal const uint NET_DVR_GET_MULTI_CARD_CFG = 2114;
        /// <summary>
        /// Set multi-card configuration
        /// </summary>
        internal const uint NET_DVR_SET_MULTI_CARD_CFG = 2115;
        /// <summary>
        /// Clear device parameters
        /// </summary>
        internal const uint NET_DVR_CLEAR_ACS_PARAM = 2118;
        /// <summary>
        /// Get anti-sneak and anti-passback
        /// </summary>
        internal const uint NET_DVR_GET_SNEAK_CFG = 2119;
        /// <summary>
        /// Set anti-sneak and anti-passback
        /// </summary>
        internal const uint NET_DVR_SET_SNEAK_CFG = 2120;
        /// <summary>
        /// Get multi-door inter-lock
        /// </summary>
        internal const uint NET_DVR_GET_MULTI_DOOR_INTERLOCK_CFG = 2121;
        /// <summary>
        /// Set multi-door inter-lock
        /// </summary>
        internal const uint NET_DVR_SET_MULTI_DOOR_INTERLOCK_CFG = 2122;
        /// <summary>
        /// Get multi door and card verification plan
        /// </summary>
        internal const uint NET_DVR_GET_VERIFY_WEEK_PLAN = 2124;
        /// <summary>
        /// Set multi door and card verification plan
        /// </summary>
        internal const uint NET_DVR_SET_VERIFY_WEEK_PLAN = 2125;
        /// <summary>
        /// Get reader anti-submarine parameters - Anti-snaking=Anti-sneak
        /// </summary>
        internal const uint NET_DVR_GET_CARD_READER_ANTI_SNEAK_CFG = 2146;
        /// <summary>
        /// Sets reader anti-submarine parameters - Anti-snaking=Anti-sneak
        /// </summary>
        internal const uint NET_DVR_SET_CARD_READER_ANTI_SNEAK_CFG = 2147;
        /// <summary>
        /// Fingerprint parameter configuration
        /// </summary>
        internal const uint NET_DVR_GET_FINGERPRINT_CFG = 2150;
        /// <summary>
        /// Set fingerprint parameter configuration
        /// </summary>
        internal const uint NET_DVR_SET_FINGERPRINT_CFG = 2151;
        /// <summary>
        /// Delete card fingerprint parameters. 2012-12-24
        /// </summary>
        internal const uint NET_DVR_DEL_FINGERPRINT_CFG = 2152;
        /// <summary>
        /// Host anti-sneak parameter configuration
        /// <para>anti-sneak=anti-snaking</para>
        /// <para>Reader anti-sneak parameter configuration</para>
        /// </summary>
        internal const uint NET_DVR_GET_ANTI_SNEAK_HOST_CFG = 2155;
        /// <summary>
        /// Set host anti-sneak parameter configuration
        /// </summary>
        internal const uint NET_DVR_SET_ANTI_SNEAK_HOST_CFG = 2156;
        /// <summary>
        /// Get host anti-sneak parameter configuration
        /// </summary>
        internal const uint NET_DVR_GET_READER_ANTI_SNEAK_HOST_CFG = 2157;
        /// <summary>
        /// Set host anti-sneak parameter configuration
        /// </summary>
        internal const uint NET_DVR_SET_READER_ANTI_SNEAK_HOST_CFG = 2158;
        /// <summary>
        /// Get card password parameters for controller type
        /// </summary>
        internal const uint NET_DVR_GET_CARD_PASSWD_CFG = 2161;
        /// <summary>
        /// Set card password parameters for controller type
        /// </summary>
        internal const uint NET_DVR_SET_CARD_PASSWD_CFG = 2162;
        /// <summary>
        /// Get card configuration information
        /// </summary>
        internal const uint NET_DVR_GET_CARD_CFG_V50 = 2178;
        /// <summary>
        /// Set card configuration information
        /// </summary>
        internal const uint NET_DVR_SET_CARD_CFG_V50 = 2179;
        /// <summary>
        /// Gets the access controller work status (V50 container)
        /// </summary>
        internal const uint NET_DVR_GET_ACS_WORK_STATUS_V50 = 2180;
        /// <summary>
        /// Set fingerprint parameter configuration
        /// </summary>
        internal const uint NET_DVR_SET_FINGERPRINT_CFG_V50 = 2184;
        /// <summary>
        /// Get multi-door and card verification plan
        /// </summary>
        internal const uint NET_DVR_GET_CARD_RIGHT_WEEK_PLAN_V50 = 2304;
        /// <summary>
        /// Set multi-door and card verification plan
        /// </summary>
        internal const uint NET_DVR_SET_CARD_RIGHT_WEEK_PLAN_V50 = 2305;
        /// <summary>
        /// Access control scheduled template configuration (can be used for door/lift control)
        /// </summary>
        internal const uint NET_DVR_GET_CARD_RIGHT_PLAN_TEMPLATE_V50 = 2322;
        /// <summary>
        /// Set access control scheduled template configuration (can be used for door/lift control)
        /// </summary>
        internal const uint NET_DVR_SET_CARD_RIGHT_PLAN_TEMPLATE_V50 = 2323;
        /// <summary>
        /// Capture whether the controller has a finger print module.
        /// </summary>
        internal const uint NET_DVR_CAPTURE_FINGERPRINT_INFO = 2504;
        /// <summary>
        /// JSON configuration passthrough command
        /// </summary>
        internal const uint NET_DVR_JSON_CONFIG = 2550;
        /// <summary>
        /// Get snap parameters - ANPR
        /// </summary>
        internal const uint NET_DVR_GET_ITS_EXDEVCFG = 5085;
        /// <summary>
        /// Gets the device time parameters
        /// </summary>
        internal const uint NET_DVR_GET_TIMECFG = 118;
        /// <summary>
        /// Sets the device time parameters
        /// </summary>
        internal const uint NET_DVR_SET_TIMECFG = 119;
        /// <summary>
        /// Gets the device parameters
        /// </summary>
        internal const uint NET_DVR_GET_DEVICECFG_V50 = 3801;
        /// <summary>
        /// Sets the device parameters
        /// </summary>
        internal const uint NET_DVR_SET_DEVICECFG_V50 = 3802;
        #endregion

        internal const uint ALARMHOST_ABILITY = 1280;

        /// <summary>
        /// SADP Nets
        /// </summary>
        internal const int MAX_SADP_NUM = 256;
        /// <summary>
        /// Software & Hardware Version length
        /// </summary>
        internal const int SOFTWARE_VERSION_LEN = 48;
        /// <summary>
        /// Maximum number of days in a week
        /// </summary>
        internal const int MAX_DAYS = 7;
        /// <summary>
        /// Maximum time segment (V30)
        /// </summary>
        internal const int MAX_TIMESEGMENT_V30 = 8;
        /// <summary>
        /// Maximum number of time segments
        /// </summary>
        internal const int MAX_TIMESEGMENT = 4;
        /// <summary>
        /// Track Template name length
        /// </summary>
        internal const int TEMPLATE_NAME_LEN = 32;
        /// <summary>
        /// Holiday group number
        /// </summary>
        internal const int MAX_HOLIDAY_GROUP_NUM = 16;

        #region Host & Reader Sensors & Actuators through Set/Get
        internal const uint NET_DVR_SET_SENSOR_CFG = 1180;
        internal const uint NET_DVR_GET_SENSOR_CFG = 1181;
        internal const uint NET_DVR_SET_ALARMOUT_PARAM = 1184;
        internal const uint NET_DVR_GET_ALARMOUT_PARAM = 1185;
        internal const uint NET_DVR_SET_SIREN_PARAM = 1186;
        internal const uint NET_DVR_GET_SIREN_PARAM = 1187;


        internal const uint NET_DVR_GET_GATEWAY_CFG = 1196;
        internal const uint NET_DVR_SET_GATEWAY_CFG = 1197;
        internal const uint NET_DVR_SET_ALARMIN_PARAM_V50 = 1200;
        internal const uint NET_DVR_GET_ALARMIN_PARAM_V50 = 1201;
        #endregion

        internal const uint NET_DVR_GET_DOOR_CFG = 2108;
        internal const uint NET_DVR_SET_DOOR_CFG = 2109;
        internal const uint NET_DVR_GET_CARD_READER_CFG_V50 = 2505;
        internal const uint NET_DVR_SET_CARD_READER_CFG_V50 = 2506;
        internal const uint NET_DVR_GET_FACE_PARAM_CFG = 2507;
        internal const uint NET_DVR_SET_FACE_PARAM_CFG = 2508;
        internal const uint NET_DVR_DEL_FACE_PARAM_CFG = 2509;
        internal const uint NET_DVR_CAPTURE_FACE_INFO = 2510;
        internal const uint NET_DVR_DEL_FINGERPRINT_CFG_V50 = 2517;
        internal const uint NET_DVR_FACE_DATA_RECORD = 2551;


        // In the SDK, Discretion is advised, as a Detector is the general terminology used for Inputs & Outputs...
        internal const int ALARMHOST_DETECTOR_SERIAL_LEN_V50 = 16;

        #region Related to Intercom
        internal const uint NET_DVR_GET_VIDEO_INTERCOM_DEVICEID_CFG = 16001;
        internal const uint NET_DVR_SET_VIDEO_INTERCOM_DEVICEID_CFG = 16002;
        internal const uint NET_DVR_SET_PRIVILEGE_PASSWORD = 16003;
        internal const uint NET_DVR_GET_OPERATION_TIME_CFG = 16004;
        internal const uint NET_DVR_SET_OPERATION_TIME_CFG = 16005;
        internal const uint NET_DVR_GET_VIDEO_INTERCOM_RELATEDEV_CFG = 16006;
        internal const uint NET_DVR_SET_VIDEO_INTERCOM_RELATEDEV_CFG = 16007;
        internal const uint NET_DVR_REMOTECONTROL_NOTICE_DATA = 16008;
        internal const uint NET_DVR_REMOTECONTROL_GATEWAY = 16009;
        internal const uint NET_DVR_REMOTECONTROL_OPERATION_AUTH = 16010;
        #endregion

        internal const uint NET_DVR_GET_VIS_DEVINFO = 16026;

        #region Additional tools
        /// <summary>
        /// This lower bound is the clamp used for every NET_DVR_TIME_EX, and the default for a
        /// missing begin time.
        /// </summary>
        internal static readonly DateTime SDK_DATE_TIME_MIN = new DateTime(year: 2010, month: 1, day: 1);

        /// <summary>
        /// This upper bound, down to the last second, is the clamp and the default for a missing
        /// end time.
        /// </summary>
        internal static readonly DateTime SDK_DATE_TIME_MAX = new DateTime(year: 2037, month: 12, day: 31, hour: 23, minute: 59, second: 59);
        #endregion
    }

    #endregion

    #region Helper classes
    /// <summary>
    /// Helps us deterime which where there are differences between Service configuration vs. Physically captured configuration on each unit
    /// </summary>
    class CompareStatus
    {
        /// <summary>
        /// Set once by the constructor. Each flag covers one group of fields compared in
        /// NET_DVR_ACS_WORK_STATUS_V50.Compare.
        /// </summary>
        internal bool MiscChanged { get; private set; }

        internal bool SensorsChanged { get; private set; }

        internal bool DoorsChanged { get; private set; }

        internal bool ReadersChanged { get; private set; }

        internal bool InputsChanged { get; private set; }

        internal bool OutputsChanged { get; private set; }

        /// <summary>
        /// This is true when any single group differs, so one changed reader slot is enough to mark
        /// the whole status as changed.
        /// </summary>
        internal bool Any => MiscChanged || SensorsChanged || DoorsChanged || ReadersChanged || InputsChanged || OutputsChanged;

        internal CompareStatus(bool miscChanged, bool sensorsChanged, bool doorsChanged, bool readersChanged, bool inputsChanged, bool outputsChanged)
        {
            MiscChanged = miscChanged;

            SensorsChanged = sensorsChanged;

            DoorsChanged = doorsChanged;

            ReadersChanged = readersChanged;

            InputsChanged = inputsChanged;

            OutputsChanged = outputsChanged;
        }
    }

    /// <summary>
    /// This structure contains a container for the Hikvision SDK properties capture
    /// for a specific unit capture against the configured service properties
    /// and if they differ, serves as a repository for writing the service properties
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct NET_DVR_ACS_WORK_STATUS_V50
    {
        /// <summary>
        /// This must be set to Marshal.SizeOf of this struct before the struct is passed to the SDK
        /// as an output buffer, because the native side uses it to check the layout version.
        /// </summary>
        public uint dwSize;
        /// <summary>
        /// Array of Lock State/Action Lock Electronic Lock Status - 0 - close lock, 1 - open lock (driving lock idle), 2 - lock has been locked, 3 - failed to lock
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_DOOR_NUM_256)]
        internal DoorLockStatus[] byDoorLockStatus;
        /// <summary>
        /// Array of Door Status State/Action Door State - 1 - Door Sealed, 2 - Door Opened Properly, 3 - Door Opened Abnormally, 4 - Door Opened Timed Out
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_DOOR_NUM_256)]
        internal DoorStatus[] byDoorStatus;
        /// <summary>
        /// Array of Magnetic Contract Status - 0-close lock, 1-open lock, 0xff-invalid
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_DOOR_NUM_256)]
        internal DoorLockStatus[] byMagneticStatus;
        /// <summary>
        /// Case Sensor Status - 0 - Enabled, 1 - Case triggered
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_CASE_SENSOR_NUM)]
        internal ByteToBoolEnum[] byCaseStatus;
        /// <summary>
        /// Battery Voltage. The actual battery is stored at the decimal place, for example, the parameter returned value is 125, and the actual battery voltage is 12.5V.
        /// </summary>
        internal short wBatteryVoltage;
        /// <summary>
        /// Battery Low Voltage Status - 0 - Not Low Voltage, 1 - Low Voltage
        /// </summary>
        internal ByteToBoolEnum byBatteryLowVoltage;
        /// <summary>
        /// Power Status - 0 - (SC Powered), 1 - Battery, 2 - Rescue, 3 - USB Powered
        /// </summary>
        internal PowerSupplyStatus byPowerSupplyStatus;
        /// <summary>
        /// Multi Door Inter-Lock - (Door Inter-Lock) 1 - Open, 0 - Close
        /// </summary>
        internal ByteToOpenCloseEnum byMultiDoorInterlockStatus;
        /// <summary>
        /// Anti-passback enable status/Anti-sneak (Anti-snaking) - 0 - Close, 1 - Open
        /// </summary>
        internal ByteToOpenCloseEnum byAntiSneakStatus;
        /// <summary>
        /// Host Anti-Dismantle Status - 0 - Close, 1 - Open
        /// </summary>
        internal ByteToOpenCloseEnum byHostAntiDismantleStatus;
        /// <summary>
        /// Indicator light status
        /// </summary>
        internal ByteToOnlineEnum byIndicatorLightStatus;
        /// <summary>
        /// Array of card reader online status - 0 - Invalid, 1 - Invalid, 2 - Online, 3 - Offline
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_CARD_READER_NUM_512)]
        internal ByteToOnlineEnum[] byCardReaderOnlineStatus;
        /// <summary>
        /// Array of card reader anti-dismantle status - 0 - Close, 1 - Open
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_CARD_READER_NUM_512)]
        internal ByteToOpenCloseEnum[] byCardReaderAntiDismantleStatus;
        /// <summary>
        /// Array of card reader verification methods
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_CARD_READER_NUM_512)]
        internal VerifyMethod[] byCardReaderVerifyMode;
        /// <summary>
        /// Array of events set for alarm level when the controller ended fortification.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_CARD_READER_NUM_512)]
        internal ByteToArmDisarm[] bySetupAlarmStatus;
        /// <summary>
        /// Array of alarm input status - 0-Invalid, 1-Closed, 2-Opened, there may be issues if the capture module does not use the complete array count
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_ALARMHOST_ALARMIN_NUM)]
        internal ByteToAlarmEnum[] byAlarmInStatus;
        /// <summary>
        /// Array of output status of alarm - 0-Invalid, 1-Closed, 2-Opened, there may be issues if the capture module does not use the complete array count
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_ALARMHOST_ALARMOUT_NUM)]
        internal ByteToAlarmEnum[] byAlarmOutStatus;
        /// <summary>
        /// Cards number stored
        /// </summary>
        internal uint dwCardNum;
        /// <summary>
        /// Fire protection alarm status - 0-Invalid; 1-Normal; 2-Exception
        /// </summary>
        internal FireAlarmStatus byFireAlarmStatus;
        /// <summary>
        /// Battery charging status
        /// </summary>
        internal BatteryChargeStatus byBatteryChargeStatus;
        /// <summary>
        /// Reserved padding that completes the native layout. Its size must not change, or every
        /// later read of this struct from the SDK buffer will be misaligned.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 122)]
        internal byte[] byRes2;

        /// <summary>
        /// Each flag groups fields the same way the status is consumed: misc scalars, case sensors,
        /// doors, readers, inputs and outputs. bySetupAlarmStatus is sized by the reader count but
        /// is counted as an input change. dwSize and byRes2 are left out, so padding differences
        /// never report a change.
        /// </summary>
        internal CompareStatus Compare(ref NET_DVR_ACS_WORK_STATUS_V50 status)
        {
            return new CompareStatus
            (
                miscChanged:
                    wBatteryVoltage != status.wBatteryVoltage ||
                    byBatteryLowVoltage != status.byBatteryLowVoltage ||
                    byPowerSupplyStatus != status.byPowerSupplyStatus ||
                    byMultiDoorInterlockStatus != status.byMultiDoorInterlockStatus ||
                    byAntiSneakStatus != status.byAntiSneakStatus ||
                    byHostAntiDismantleStatus != status.byHostAntiDismantleStatus ||
                    byIndicatorLightStatus != status.byIndicatorLightStatus ||
                    dwCardNum != status.dwCardNum ||
                    byFireAlarmStatus != status.byFireAlarmStatus ||
                    byBatteryChargeStatus != status.byBatteryChargeStatus,
                sensorsChanged: !byCaseStatus.Compare(status.byCaseStatus),
                doorsChanged:
                   !byDoorLockStatus.Compare(status.byDoorLockStatus) ||
                   !byDoorStatus.Compare(status.byDoorStatus) ||
                   !byMagneticStatus.Compare(status.byMagneticStatus),
                readersChanged:
                   !byCardReaderOnlineStatus.Compare(status.byCardReaderOnlineStatus) ||
                   !byCardReaderAntiDismantleStatus.Compare(status.byCardReaderAntiDismantleStatus) ||
                   !byCardReaderVerifyMode.Compare(status.byCardReaderVerifyMode),
                inputsChanged:
                   !bySetupAlarmStatus.Compare(status.bySetupAlarmStatus) ||
                   !byAlarmInStatus.Compare(status.byAlarmInStatus),
                outputsChanged: !byAlarmOutStatus.Compare(status.byAlarmOutStatus)
            );
        }


    }

    static class ArrayExtension
    {
        /// <summary>
        /// Determines whether two arrays have the same length and equal elements in the same order.
        /// </summary>
        internal static bool Compare<T>(this T[] thisArray, T[] array)
        {
            // Unequal lengths count as different rather than comparing a prefix. Equals is called
            // on the boxed elements of thisArray, so every element must be non-null for reference
            // types.
            if (array == null || thisArray.Length != array.Length)
                return false;

            // This walks the whole array. For the 512-entry reader and alarm arrays, every slot is
            // compared, including slots beyond the device's real count.
            for (int i = 0; i < thisArray.Length; i++)
                if (!thisArray[i].Equals(array[i]))
                    return false;

            return true;
        }
    }

    /// <summary>
    /// Valid period configuration.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct NET_DVR_VALID_PERIOD_CFG
    {
        internal ByteToBoolEnum byEnable;
        /// <summary>
        /// whether the beginning time is valid: 0-invalid, 1-valid
        /// </summary>
        internal ByteToBoolEnum byBeginTimeFlag;
        /// <summary>
        /// whether the end time is valid: 0-invalid, 1-valid
        /// </summary>
        internal ByteToBoolEnum byEndTimeFlag;
        internal byte byTimeDurationNo;
        /// <summary>
        /// beginning time, whose seconds are 0
        /// </summary>
        internal NET_DVR_TIME_EX struBeginTime;
        /// <summary>
        /// end time, whose seconds are 59
        /// </summary>
        internal NET_DVR_TIME_EX struEndTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] byRes2;

        /// <summary>
        /// Valid period configuration
        /// </summary>
        internal NET_DVR_VALID_PERIOD_CFG(DateTime? beginDateTime, DateTime? endDateTime)
        {
            // Each flag records whether the caller gave a value, and is independent of the
            // clamping done in NET_DVR_TIME_EX.
            byBeginTimeFlag = beginDateTime.HasValue ? ByteToBoolEnum.YES : ByteToBoolEnum.NO;

            // A missing begin becomes SDK_DATE_TIME_MIN and a missing end becomes
            // SDK_DATE_TIME_MAX, so the times written are always inside the range the device
            // accepts, even when the matching flag is NO.
            struBeginTime = new NET_DVR_TIME_EX(beginDateTime, false);

            byEndTimeFlag = endDateTime.HasValue ? ByteToBoolEnum.YES : ByteToBoolEnum.NO;

            struEndTime = new NET_DVR_TIME_EX(endDateTime, true);

            // The period is enabled when either end is set. Combining the two flags with OR works
            // because YES and NO are expected to be the byte values 1 and 0, so an open-ended
            // period with only a begin or only an end still counts as enabled.
            byEnable = (ByteToBoolEnum)((byte)byBeginTimeFlag | (byte)byEndTimeFlag);

            byTimeDurationNo = 0;

            byRes2 = new byte[32];
        }

        /// <summary>
        /// Formats the period as begin+end, or an empty string when disabled.
        /// </summary>
        public override string ToString()
        {
            // A disabled period is shown as an empty string even when the begin and end times hold
            // clamped defaults.
            if (byEnable == ByteToBoolEnum.NO) return string.Empty;
            else return string.Join("+", struBeginTime.ToCoreString(), struEndTime.ToCoreString());
        }
    }

    /// <summary>
    /// Date and time structure with byte-sized fields
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct NET_DVR_TIME_EX
    {
        internal ushort wYear;
        internal byte byMonth;
        internal byte byDay;
        internal byte byHour;
        internal byte byMinute;
        internal byte bySecond;
        /// <summary>
        /// Reserved, 0
        /// </summary>
        internal byte byRes;

        /// <summary>
        /// Build NET_DVR_TIME_EX based on optional DateTime param. If DateTime is null, defaults to MinValue/MaxValue according to endDate param. Range is 2010-2037.
        /// </summary>
        internal NET_DVR_TIME_EX(DateTime? dateTime, bool toMaxIfFail)
        {
            // No time zone conversion happens here. The DateTime parts are copied exactly as
            // given, whatever their Kind.
            DateTime dateTimeEx;
            if (dateTime.HasValue)
            {
                dateTimeEx = dateTime.Value;
                // Values are clamped to 2010-01-01 00:00:00 through 2037-12-31 23:59:59 rather
                // than rejected. A caller asking for 2050 gets the last second of 2037.
                if (dateTimeEx > SDK_DATE_TIME_MAX) dateTimeEx = SDK_DATE_TIME_MAX;
                else if (dateTimeEx < SDK_DATE_TIME_MIN) dateTimeEx = SDK_DATE_TIME_MIN;
            }
            else dateTimeEx = toMaxIfFail ? SDK_DATE_TIME_MAX : SDK_DATE_TIME_MIN;
            wYear = (ushort)dateTimeEx.Year;
            byMonth = (byte)dateTimeEx.Month;
            byDay = (byte)dateTimeEx.Day;
            byHour = (byte)dateTimeEx.Hour;
            byMinute = (byte)dateTimeEx.Minute;
            bySecond = (byte)dateTimeEx.Second;
            byRes = 0;
        }

        /// <summary>
        /// Convert parameters to .NET DateTime. If unsuccessful, return DateTime.MinValue.
        /// </summary>
        internal DateTime GetDateTime()
        {
            // Any exception yields DateTime.MinValue, which ToString and ToCoreString then format
            // as an ordinary date instead of signalling a failure.
            try
            {
                return new DateTime
                (
                    year: (int)wYear,
                    month: (int)byMonth,
                    day: (int)byDay,
                    hour: (int)byHour,
                    minute: (int)byMinute,
                    second: (int)bySecond
                );
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Formats the struct with the standard DateTime.ToString() format.
        /// </summary>
        public override string ToString() => GetDateTime().ToString();

        /// <summary>
        /// Formats the struct with the standard DateTime.ToString() format.
        /// </summary>
        public string ToCoreString() => GetDateTime().ToString();
    }

    /// <summary>
    /// Start and end times of valid period
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct NET_DVR_SIMPLE_DAYTIME
    {
        internal byte byHour;
        internal byte byMinute;
        internal byte bySecond;
        /// <summary>
        /// Reserved
        /// </summary>
        internal byte byRes;

        /// <summary>
        /// Build NET_DVR_SIMPLE_DAYTIME from DateTime
        /// </summary>
        internal NET_DVR_SIMPLE_DAYTIME(DateTime dateTime)
        {
            byRes = 0;
            // DateTime parts are already within 0 to 59 and 0 to 23, so the mask never changes a
            // value. A day-end of 24:00 cannot be produced from a DateTime.
            byHour = (byte)(dateTime.Hour & 0xFF);
            byMinute = (byte)(dateTime.Minute & 0xFF);
            bySecond = (byte)(dateTime.Second & 0xFF);
        }

        /// <summary>
        /// Create NET_DVR_SIMPLE_DAYTIME from Minutes
        /// </summary>
        internal NET_DVR_SIMPLE_DAYTIME(int minutes)
        {
            byRes = 0;
            // The minutes are not range-checked. A value of 6000 or more gives an hour above 255,
            // which wraps when cast to byte, and a negative value gives negative parts that also
            // wrap.
            byHour = (byte)(minutes / 60);
            byMinute = (byte)(minutes % 60);
            // 23:59 is sent to the device as 24:00
            if (byHour == 23 && byMinute == 59)
            {
                byHour = 24;
                byMinute = 0;
            }
            bySecond = 0;
        }

        /// <summary>
        /// Create NET_DVR_SIMPLE_DAYTIME at 24:00 when always, otherwise at 00:00
        /// </summary>
        internal NET_DVR_SIMPLE_DAYTIME(bool isAlways)
        {
            byRes = 0;
            byHour = (byte)(isAlways ? 24 : 0);
            byMinute = 0;
            bySecond = 0;
        }

        /// <summary>
        /// Create DateTime from NET_DVR_SIMPLE_DAYTIME
        /// </summary>
        internal DateTime ToDateTime()
        {
            // The fixed date 2000-01-01 only carries the time of day. A stored hour of 24, built
            // by the minutes and isAlways constructors for end of day, maps to the last second of
            // that day.
            if (byHour == 24) return new DateTime(2000, 1, 1, 23, 59, 59);
            return new DateTime(2000, 1, 1, byHour, byMinute, bySecond);
        }
    }

    /// <summary>
    /// Validity time segment - 8 bytes
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct NET_DVR_TIME_SEGMENT
    {
        /// <summary>
        /// Start time of the validity period
        /// </summary>
        internal NET_DVR_SIMPLE_DAYTIME struBeginTime;
        /// <summary>
        /// End time of the validity period
        /// </summary>
        internal NET_DVR_SIMPLE_DAYTIME struEndTime;

        /// <summary>
        /// Build NET_DVR_TIME_SEGMENT from DateTime
        /// </summary>
        internal NET_DVR_TIME_SEGMENT(DateTime dateTimeBegin, DateTime dateTimeEnd)
        {
            struBeginTime = new NET_DVR_SIMPLE_DAYTIME(dateTimeBegin);
            struEndTime = new NET_DVR_SIMPLE_DAYTIME(dateTimeEnd);
        }

        /// <summary>
        /// Build NET_DVR_TIME_SEGMENT from Minutes
        /// </summary>
        internal NET_DVR_TIME_SEGMENT(int beginMinutes, int endMinutes)
        {
            struBeginTime = new NET_DVR_SIMPLE_DAYTIME(beginMinutes);
            struEndTime = new NET_DVR_SIMPLE_DAYTIME(endMinutes);
        }

        /// <summary>
        /// Build NET_DVR_TIME_SEGMENT representing the whole day or nothing
        /// </summary>
        internal NET_DVR_TIME_SEGMENT(bool isAlways)
        {
            // The start is always 00:00 and only the end depends on isAlways, so a whole-day
            // segment is 00:00 to 24:00.
            struBeginTime = new NET_DVR_SIMPLE_DAYTIME(false);
            struEndTime = new NET_DVR_SIMPLE_DAYTIME(isAlways);
        }
    }

    /// <summary>
    /// Multiple Door and Card Bundle Validation Plan Time Schedule INDIVIDUAL SEGMENT 16 byte
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct NET_DVR_SINGLE_PLAN_SEGMENT
    {
        /// <summary>
        /// Whether it is enabled: 0-no, 1-yes
        /// </summary>
        internal ByteToBoolEnum byEnable;
        /// <summary>
        /// Scheduled Mode of Door: 0-remain unchanged 1: Controlled 2: Always Open 3: Always Closed
        /// </summary>
        internal DoorStatusModes byDoorStatus;
        /// <summary>
        /// Multi-Door and Card Validation Method
        /// </summary>
        internal VerifyMethod byVerifyMode;
        /// <summary>
        /// Reserved
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        internal byte[] byRes;
        /// <summary>
        /// Validity time segment
        /// </summary>
        internal NET_DVR_TIME_SEGMENT struTimeSegment;

        /// <summary>
        /// NET_DVR_SINGLE_PLAN_SEGMENT starting/ending at given time
        /// </summary>
        internal NET_DVR_SINGLE_PLAN_SEGMENT(DateTime dateTimeBegin, DateTime dateTimeEnd) : this(dateTimeBegin, dateTimeEnd, 0, 0)
        {
        }

        /// <summary>
        /// NET_DVR_SINGLE_PLAN_SEGMENT with provided VerifyMethod & DoorStatus & given time
        /// </summary>
        internal NET_DVR_SINGLE_PLAN_SEGMENT(DateTime dateTimeBegin, DateTime dateTimeEnd, VerifyMethod verifyMethod, DoorStatusModes doorStatus)
        {
            // DateTime-based segments are always enabled. Only the hours, minutes and seconds of
            // the two values are kept, and the dates are discarded.
            byEnable = ByteToBoolEnum.YES;

            byDoorStatus = doorStatus;

            byVerifyMode = verifyMethod;

            byRes = new byte[5];

            struTimeSegment = new NET_DVR_TIME_SEGMENT(dateTimeBegin, dateTimeEnd);
        }

        /// <summary>
        /// NET_DVR_SINGLE_PLAN_SEGMENT covering the whole day or nothing
        /// </summary>
        internal NET_DVR_SINGLE_PLAN_SEGMENT(bool isAlways) : this(isAlways, 0, 0)
        {
        }

        /// <summary>
        /// NET_DVR_SINGLE_PLAN_SEGMENT with provided VerifyMethod & DoorStatus
        /// </summary>
        internal NET_DVR_SINGLE_PLAN_SEGMENT(bool isAlways, VerifyMethod verifyMethod, DoorStatusModes doorStatus)
        {
            // When isAlways is false the segment is disabled and its times are 00:00 to 00:00.
            // When true it is enabled from 00:00 to 24:00.
            byEnable = isAlways ? ByteToBoolEnum.YES : ByteToBoolEnum.NO;

            byDoorStatus = doorStatus;

            byVerifyMode = verifyMethod;

            byRes = new byte[5];

            struTimeSegment = new NET_DVR_TIME_SEGMENT(isAlways);
        }

        /// <summary>
        /// Display as universal hrs:min - hrs:min. Valid: 0/1
        /// </summary>
        public override string ToString()
        {
            // The hours and minutes are printed raw, so an end of day shows as 24:00. Seconds are
            // left out.
            return $"{struTimeSegment.struBeginTime.byHour:D2}:{struTimeSegment.struBeginTime.byMinute:D2} - {struTimeSegment.struEndTime.byHour:D2}:{struTimeSegment.struEndTime.byMinute:D2}. Valid: {byEnable}";
        }
    }


    /// <summary>
    /// Multi-Door Inter-Lock Config Structure
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct NET_DVR_MULTI_DOOR_INTERLOCK_CFG
    {
        /// <summary>
        /// As with the other SDK structs, dwSize must hold the marshalled size of this struct
        /// before any get or set call.
        /// </summary>
        public uint dwSize;
        /// <summary>
        /// 0 - no, 1 - Yes
        /// </summary>
        internal ByteToBoolEnum byEnable;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        internal byte[] byRes1;
        /// <summary>
        /// Multi-Door Inter-Lock Groups
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal uint[] dwMultiDoorGroup;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal byte[] byRes2;

        /// <summary>
        /// The enable byte follows the ByteToBoolEnum YES and NO values. byRes1 keeps
        /// dwMultiDoorGroup aligned after the single enable byte.
        /// </summary>
        internal void SetEnable(bool isEnable) => byEnable = isEnable ? ByteToBoolEnum.YES : ByteToBoolEnum.NO;
    }

    /// <summary>
    /// Date and time structure with 4-byte fields
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct NET_DVR_TIME
    {
        internal uint dwYear;
        internal uint dwMonth;
        internal uint dwDay;
        internal uint dwHour;
        internal uint dwMinute;
        internal uint dwSecond;

        /// <summary>
        /// Build NET_DVR_TIME from DateTime, optionally shifted forward by one second.
        /// </summary>
        internal NET_DVR_TIME(DateTime dateTime, bool shiftSecond = false)
        {
            // Shifting by one second can roll over into the next minute, day or year. For example,
            // 23:59:59 on Dec 31 becomes 00:00:00 on Jan 1, and every field is read from the
            // shifted value.
            DateTime usedDateTime = shiftSecond ? dateTime.AddSeconds(1D) : dateTime;
            dwYear = (uint)usedDateTime.Year;
            dwMonth = (uint)usedDateTime.Month;
            dwDay = (uint)usedDateTime.Day;
            dwHour = (uint)usedDateTime.Hour;
            dwMinute = (uint)usedDateTime.Minute;
            dwSecond = (uint)usedDateTime.Second;
        }

        /// <summary>
        /// Convert parameters to .NET DateTime. If unsuccessful, return DateTime.MinValue.
        /// </summary>
        internal DateTime GetDateTime()
        {
            try
            {
                // Fields come straight from the device. Zero or out-of-range parts, such as month
                // 0 in an unset record, throw and are mapped to DateTime.MinValue, so callers must
                // treat MinValue as "no valid time".
                return new DateTime((int)dwYear, (int)dwMonth, (int)dwDay, (int)dwHour, (int)dwMinute, (int)dwSecond);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Formats the struct with the standard DateTime.ToString() format.
        /// </summary>
        public override string ToString() => GetDateTime().ToString();
    }
    #endregion

    #region Additional tools
    /// <summary>
    /// Various tools for interoperability between CLR and unmanaged structures using Marshal static class
    /// </summary>
    static class MarshalUtils
    {
        /// <summary>
        /// Allocate memory for structure and copy it to unmanaged memory. Returns IntPtr to copied structure.
        /// </summary>
        internal static IntPtr GetStructurePtr<T>(this ref T structure) where T : struct
        {
            // The caller owns the returned unmanaged block and must release it with
            // Marshal.FreeHGlobal. Because fDeleteOld is false, the block does not take ownership
            // of any earlier native content. If the struct holds marshalled references,
            // DestroyStructure is also needed before freeing.
            IntPtr structPointer = Marshal.AllocHGlobal(Marshal.SizeOf(structure));

            Marshal.StructureToPtr(structure, structPointer, false);

            return structPointer;
        }

        /// <summary>
        /// Sets a structure's dwSize field to its unmanaged size, as the SDK checks it.
        /// </summary>
        internal static void SetStructSize<T>(this ref T structure) where T : struct
        {
            object boxed = structure;
            typeof(T).GetField("dwSize", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)!
                .SetValue(boxed, (uint)Marshal.SizeOf<T>());
            structure = (T)boxed;
        }

        /// <summary>
        /// A new structure with its dwSize field set.
        /// </summary>
        internal static void GetSizedStruct<T>(out T structure) where T : struct
        {
            structure = new T();
            structure.SetStructSize();
        }

        /// <summary>
        /// Allocate memory for class instance and copy it to unmanaged memory. Returns IntPtr to copied instance.
        /// </summary>
        internal static IntPtr GetClassPtr<T>(T instance) where T : class
        {
            // As with GetStructurePtr, the caller must free the returned pointer with
            // Marshal.FreeHGlobal. T needs a sequential or explicit layout, or SizeOf and
            // StructureToPtr throw.
            IntPtr instancePointer = Marshal.AllocHGlobal(Marshal.SizeOf(instance));

            Marshal.StructureToPtr(instance, instancePointer, false);

            return instancePointer;
        }

        /// <summary>
        /// Returns structure copy from specified unmanaged memory. 
        /// </summary>
        internal static T GetStructure<T>(this IntPtr structurePointer) where T : struct
        {
            // This only copies. Ownership of the unmanaged memory stays with the caller, who must
            // keep it valid until this returns.
            return Marshal.PtrToStructure<T>(structurePointer);
        }

        /// <summary>
        /// Returns structure copy from specified unmanaged memory. 
        /// </summary>
        internal static T GetStructure<T>(Byte[] dataArray) where T : struct
        {
            // The buffer is only as large as dataArray. If the array is shorter than
            // Marshal.SizeOf<T>, PtrToStructure reads past the block, so the array must hold at
            // least one whole T.
            IntPtr structurePointer = Marshal.AllocHGlobal(dataArray.Length);

            Marshal.Copy(dataArray, 0, structurePointer, dataArray.Length);

            T structure = Marshal.PtrToStructure<T>(structurePointer);

            // The copy returned by PtrToStructure is managed, so the temporary block can be freed
            // before the return. The free is skipped if PtrToStructure throws.
            Marshal.FreeHGlobal(structurePointer);

            return structure;
        }

        /// <summary>
        /// Returns class instance copy from specified unmanaged memory. 
        /// </summary>
        internal static T GetClass<T>(IntPtr classPointer) where T : class
        {
            return Marshal.PtrToStructure<T>(classPointer);
        }

        /// <summary>
        /// Returns IntPtr of copied byte array.
        /// </summary>
        internal static IntPtr GetBinaryDataPtr(byte[] bytes)
        {
            // An empty array yields IntPtr.Zero with nothing allocated, so callers must check for
            // Zero before freeing or passing the pointer to code that expects data. Any non-empty
            // result must be freed with Marshal.FreeHGlobal.
            if (bytes.Length == 0) return IntPtr.Zero;

            IntPtr pointer = Marshal.AllocHGlobal(bytes.Length);

            Marshal.Copy(bytes, 0, pointer, bytes.Length);

            return pointer;
        }
    }

    #endregion
}

namespace HikSDKWrapper.utils
{
    // Custom EnumMemberJsonConverter for use in (De)Serialization
    public sealed class EnumMemberJsonConverter<T> : System.Text.Json.Serialization.JsonConverter<T> where T : struct, Enum
    {
        private readonly Dictionary<string, T> _fromString;
        private readonly Dictionary<T, string> _toString;

        public EnumMemberJsonConverter()
        {
            _fromString = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);
            _toString = new Dictionary<T, string>();

            // Only public static fields are read, which are exactly the enum members. If two
            // members share a value, the later one replaces the earlier in _toString, so that
            // value is written with the later member's name.
            foreach (System.Reflection.FieldInfo field in typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                string fieldName = field.Name;
                // An enum's static fields are never null, so the null-forgiving unbox is sound for
                // every member.
                T enumValue = (T)field.GetValue(null)!;

                // Using EnumMemberAttribute.Value if present
                string serialized = field.GetCustomAttribute<System.Runtime.Serialization.EnumMemberAttribute>()?.Value ?? fieldName;

                _fromString[serialized] = enumValue;
                _toString[enumValue] = serialized;
            }
        }

        public override T Read(ref System.Text.Json.Utf8JsonReader reader, Type typeToConvert, System.Text.Json.JsonSerializerOptions options)
        {
            if (reader.TokenType == System.Text.Json.JsonTokenType.String)
            {
                // The token is known to be a string here, so GetString cannot return null.
                string rawValue = reader.GetString()!;

                // Direct match on EnumMember string OR enum name
                if (_fromString.TryGetValue(rawValue, out T enumValue))
                {
                    return enumValue;
                }

                // Fallback to raw enum name
                if (Enum.TryParse<T>(rawValue, ignoreCase: true, out T parsed))
                {
                    return parsed;
                }

                throw new System.Text.Json.JsonException($"Unknown {typeof(T).Name} value '{rawValue}'.");
            }
            else if (reader.TokenType == System.Text.Json.JsonTokenType.Number)
            {
                // Numbers are cast without checking against defined members, so any int becomes a
                // T value. A non-integer or out-of-range number throws from GetInt32.
                int numericValue = reader.GetInt32();
                return (T)Enum.ToObject(typeof(T), numericValue);
            }

            // Null and every other token kind throw. A nullable enum property needs its own
            // handling, because this converter is declared for T and not T?.
            throw new System.Text.Json.JsonException($"Unexpected token {reader.TokenType}.");
        }

        public override void Write(System.Text.Json.Utf8JsonWriter writer, T value, System.Text.Json.JsonSerializerOptions options)
        {
            if (_toString.TryGetValue(value, out string? serialized))
            {
                writer.WriteStringValue(serialized);
            }
            else
            {
                // Fallback to raw enum name
                writer.WriteStringValue(value.ToString());
            }
        }
    }
}

namespace HikSDKWrapper.isapi.models
{
    public class UserInfoCapabilityWrapper
    {
        /// <summary>
        /// The JSON key is the capitalised "UserInfo", so matching depends on this attribute rather
        /// than on the serializer's naming policy.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("UserInfo")]
        public UserCapabilitiesInfo UserInfo { get; set; } = null!;
    }
}
