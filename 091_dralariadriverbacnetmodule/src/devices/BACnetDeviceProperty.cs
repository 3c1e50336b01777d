/*
 * Holds the settings of one BACnet property unit, plus a plain data counterpart.
 * BACnetDeviceProperty reads the object type, application tag, property identifier, object
 * instance, name and a unique id from settings into init-only members, so they are fixed once
 * constructed. It registers a NORM/ALARM/UNKNOWN state group with ALARM as the alarm state.
 * GetObjectId combines the object type and the instance into a BACnet object identifier.
 * BACnetPropDeviceProperty carries the same fields as mutable properties typed with the BACnet
 * enums.
 */
using dralaria.driver.bacnet.module.consts;
using dralaria.driver.bacnet.module.interfaces;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System.IO.BACnet;

namespace dralaria.driver.bacnet.module.devices
{
    public class BACnetDeviceProperty : IxrarenUnit, IBACnetIxrarenUnit
    {
        public BACnetDeviceProperty(string uid, string internalType, string name, UnitType type, ISettings settings)
            : base(uid, internalType, name, type, settings, new StatesContainer(uid, BindsState, AlarmStates))
        {
            PropertyType = settings.Get<int>(PARAMS.BACnetPropertyType, (int)BacnetObjectTypes.MAX_BACNET_OBJECT_TYPE);
            PropertyBacnetApplicationTag = settings.Get<int>(PARAMS.BACnetPropertyApplicationTag, 0);
            BacnetPropertyId = settings.Get<int>(PARAMS.BACnetPropertyIds, 16777215);
            // PropertyID is declared long but read as int, so settings can only supply values in
            // the int range.
            PropertyID = settings.Get<int>(PARAMS.BACnetPropertyId, -1);
            PropertyName = settings.Get<string>(PARAMS.BACnetPropertyName, string.Empty);
            PropertyUniqID = settings.Get<string>(PARAMS.BACnetPropertyUniqID, "");
        }

        #region fields
        internal string PropertyUniqID { get; init; }
        internal int PropertyType { get; init; }
        internal int PropertyBacnetApplicationTag { get; init; }
        internal int BacnetPropertyId { get; init; }
        internal long PropertyID { get; init; }
        internal string PropertyName { get; init; }
        #endregion

        private static string[][] BindsState => new string[][] { new[] { "NORM", "ALARM", "UNKNOWN" } };
        private static string[] AlarmStates => new[] { "ALARM" };

        public BacnetObjectId GetObjectId()
        {
            // The int-to-enum cast accepts any number without checking that it names a defined
            // object type, and the instance is narrowed to uint.
            return new BacnetObjectId((BacnetObjectTypes)PropertyType, (uint)PropertyID);
        }
    }

    /// <summary>
    /// Mutable counterpart that uses the enum types directly; the strings default to empty and the
    /// object type to MAX_BACNET_OBJECT_TYPE.
    /// </summary>
    public class BACnetPropDeviceProperty()
    {
        #region fields
        public string PropertyUniqID { get; set; } = string.Empty;
        public string PropertyName { get; set; } = string.Empty;
        public BacnetObjectTypes PropertyType { get; set; } = BacnetObjectTypes.MAX_BACNET_OBJECT_TYPE;
        public BacnetApplicationTags PropertyBacnetApplicationTag { get; set; }
        public BacnetPropertyIds BacnetPropertyId { get; set; }
        public long PropertyID { get; set; }

        #endregion
    }
}
