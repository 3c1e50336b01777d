/*
 * Represents one BACnet device in the unit tree, built from a settings bag. The constructor reads
 * the device instance number, the name and the subscription and polling options. It also passes in
 * a state container holding a single CONNECTED/DISCONNECTED/UNKNOWN group, in which DISCONNECTED
 * is the alarm state. GetObjectId turns the stored instance number into a BACnet device object
 * identifier.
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
    public class BACnetDevice : IxrarenUnit, IBACnetIxrarenUnit
    {
        public BACnetDevice(string uid, string internalType, string name, UnitType type, ISettings settings)
            : base(uid, internalType, name, type, settings, new StatesContainer(uid, BindsState, AlarmStates))
        {
            // Each read passes a fallback as its second argument: DeviceID falls back to 0 and the
            // name to an empty string.
            DeviceID = settings.Get<long>(PARAMS.BACnetDevID, 0);
            BacnetDeviceName = settings.Get<string>(PARAMS.BACnetDevName, "");
            PropertySubscribeType = settings.Get<int>(PARAMS.BACnetPropertySubscribeType, 0);
            PropertyReadPropertyInterval = settings.Get<int>(PARAMS.BACnetPropertyReadPropertyInterval, 2000);
            PropertyIssueConfirmedNotifiers = settings.Get<bool>(PARAMS.BACnetPropertyIssueConfirmedNotifiers, false);
            PropertySubscribesLifetime = settings.Get<int>(PARAMS.BACnetPropertySubscribesLifetime, 120);
        }

        #region fields
        internal long DeviceID { get; private set; }
        public string BacnetDeviceName { get; private set; }
        #endregion

        private static string[][] BindsState => new string[][] { new[] { "CONNECTED", "DISCONNECTED", "UNKNOWN" } };
        private static string[] AlarmStates => new[] { "DISCONNECTED" };

        #region properties
        internal int PropertySubscribeType { get; set; }
        internal int PropertyReadPropertyInterval { get; set; }
        internal bool PropertyIssueConfirmedNotifiers { get; set; }
        internal int PropertySubscribesLifetime { get; set; }
        /// <summary>
        /// Subscribed and BacnetAddress are not set in the constructor; their internal setters
        /// leave them to other code in this assembly.
        /// </summary>
        internal bool Subscribed { get; set; }
        internal BacnetAddress BacnetAddress { get; set; }
        #endregion

        public BacnetObjectId GetObjectId()
        {
            // The long instance number is cast to uint, which keeps only its low 32 bits in an
            // unchecked context.
            return new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, (uint)DeviceID);
        }
    }
}
