/*
 * Holds the string constants the driver shares: the brand, model and root owner reported by the
 * factory, the internal type names that CreateUnit and OffAllStates switch on and that
 * LocalizerExtension folds into resource keys, the setting key names in PARAMS, and node state
 * names in NodeStates. Every member is a compile-time const, so its value is copied into each
 * caller at compile time.
 */
namespace dralaria.driver.brivimex.mqtt.module.consts
{
    public class Objects
    {
        /// <summary>
        /// Used as the EventId in the driver's log entries.
        /// </summary>
        internal const int BRIVIMEX_LOGGER_ID = 117;
        internal const string BRIVIMEX_MQTT_ROOT = "BRIVIMEX_MQTT_ROOT";
        internal const string BRAND = "Brivimex";
        internal const string MODEL = "BrivimexNEXT";
        
        /// <summary>
        /// Each type value equals its constant name, so a lower-cased value such as
        /// "brivimex_mqtt_territory" is what appears inside localized state and event keys.
        /// </summary>
        internal const string BRIVIMEX_MQTT_TERRITORY = "BRIVIMEX_MQTT_TERRITORY";
        internal const string BRIVIMEX_MQTT_TERRITORY_GROUP = "BRIVIMEX_MQTT_TERRITORY_GROUP";
        internal const string BRIVIMEX_MQTT_ACCESS_POINT = "BRIVIMEX_MQTT_ACCESS_POINT";
        internal const string BRIVIMEX_MQTT_ACCESS_POINT_DOOR = "BRIVIMEX_MQTT_ACCESS_POINT_DOOR";
        internal const string BRIVIMEX_MQTT_ACCESS_POINT_GATEWAY = "BRIVIMEX_MQTT_ACCESS_POINT_GATEWAY";
        internal const string BRIVIMEX_MQTT_ACCESS_POINT_TURNSTILE = "BRIVIMEX_MQTT_ACCESS_POINT_TURNSTILE";
        internal const string BRIVIMEX_MQTT_CONTROLLER = "BRIVIMEX_MQTT_CONTROLLER";
        internal const string BRIVIMEX_MQTT_CONTROLLER_NC8K = "BRIVIMEX_MQTT_CONTROLLER_NC8K";
        internal const string BRIVIMEX_MQTT_CONTROLLER_NC60KM = "BRIVIMEX_MQTT_CONTROLLER_NC60KM";
        internal const string BRIVIMEX_MQTT_CONTROLLER_NC100K = "BRIVIMEX_MQTT_CONTROLLER_NC100K";
    }
    
    /// <summary>
    /// Lower-case key names for settings, grouped as connection, territory, controller and access
    /// point values.
    /// </summary>
    public class PARAMS
    {

        public const string Address = "address";
        public const string Port = "port";
        public const string Login = "login";
        public const string Password = "password";
        
        public const string TerritoryId = "territory_id";
        public const string TerritoryParentId = "territory_parent_id";
        public const string TerritoryParentGroupName = "territory_parent_group_name";
        public const string TerritoryName = "territory_name";
        public const string TerritoryGroupId = "territory_group_id";
        public const string TerritoryGroupName = "territory_group_name";

        public const string ControllerName = "controller_name";
        public const string ControllerDescription = "controller_desc";
        public const string ControllerTitle = "controller_title";
        public const string ControllerSignature = "controller_sig";
    
        public const string AccessName = "acc_name";
        public const string AccessDescription = "acc_desc";
        public const string AccessTitle = "acc_title";
    }
    
    internal class NodeStates
    {
        /// <summary>
        /// The first four strings equal the literals that SetConnection and SetOnline pass, so
        /// changing them here alone does not change those calls.
        /// </summary>
        internal const string CONNECTED = "CONNECTED";
        internal const string DISCONNECTED = "DISCONNECTED";
        internal const string ONLINE = "ONLINE";
        internal const string OFFLINE = "OFFLINE";
        internal const string NORM = "NORM";
    }
}
