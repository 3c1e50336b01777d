/*
 * Supplies the key names for configuration and property parameters, along with fixed UDP and
 * segmentation settings and a base device id. Nearly every member is a get-only static property
 * that returns a literal.
 */
namespace dralaria.driver.bacnet.module.consts
{
    public class PARAMS
    {
        /// <summary>
        /// This is a public static field rather than a property or constant, so any code can
        /// reassign it at runtime.
        /// </summary>
        public static int LoggerID = 143;
        public static string BACnetIPAddress { get => "address"; }
        public static string BACnetIPPort { get => "port"; }
        public static string BACnetRetries { get => "retries"; }
        public static string BACnetTimeout { get => "timeout"; }
        public static string BACnetPropertyUniqID { get => "bacnet_uniq_id"; }
        public static string BACnetPropertyType { get => "bacnet_prop_type"; }
        public static string BACnetPropertyId { get => "bacnet_prop_id"; }
        public static string BACnetPropertyName { get => "bacnet_prop_name"; }
        public static string BACnetPropertySubscribeType { get => "bacnet_prop_sub_type"; }
        public static string BACnetPropertyReadPropertyInterval { get => "bacnet_prop_sub_interval"; }
        public static string BACnetPropertyIssueConfirmedNotifiers { get => "bacnet_prop_issue_conf_notifies"; }
        public static string BACnetPropertySubscribesLifetime { get => "bacnet_prop_sub_lifetime"; }
        public static string BACnetPropertyApplicationTag { get => "bacnet_prop_app_tag"; }
        public static string BACnetPropertyIds { get => "bacnet_prop_ids"; }

        /// <summary>
        /// These are fixed literals: changing a UDP or segment setting means editing these getters.
        /// </summary>
        public static bool Udp_ExclusiveUseOfSocket { get => false; }
        public static bool Udp_DontFragment { get => false; }
        public static int Udp_MaxPayload { get => 1472; }

        /// <summary>
        /// Declared as byte, so both values must stay within 0 to 255.
        /// </summary>
        public static byte Segments_ProposedWindowSize { get => 20; }
        public static byte Segments_Max { get => 65; }

        public static int BaseBACnetDeviceID { get => -1; }
        public static string BACnetDevID { get => "bacnet_deviceid"; }
        public static string BACnetDevName { get => "bacnet_devicename"; }
    }
}
