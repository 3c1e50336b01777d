/*
 * Holds one BACnet subscription: the client and device address used to reach it, the device and
 * object identifiers, a string key and a numeric id. A flag starts as true and is the only
 * property that outside code can write.
 */
using System.IO.BACnet;

namespace dralaria.driver.bacnet.module.api
{
    internal class Subscription : IDisposable
    {
        public BacnetClient? Client { get; private set; }
        public BacnetAddress? Address { get; private set; }
        public BacnetObjectId Device_id { get; private set; }
        public BacnetObjectId Object_id { get; private set; }
        public string Sub_key { get; private set; }
        public uint Subscribe_id { get; private set; }
        public bool Is_COV_subscription { get; set; } = true;

        public Subscription(BacnetClient client, BacnetAddress address, BacnetObjectId device_id, BacnetObjectId object_id, string sub_key, uint subscribe_id)
        {
            Client = client;
            Address = address;
            Device_id = device_id;
            Object_id = object_id;
            Sub_key = sub_key;
            Subscribe_id = subscribe_id;
        }

        /// <summary>
        /// Only clears the two references; nothing is sent to the device.
        /// </summary>
        public void Dispose()
        {
            Client = null;
            Address = null;
        }
    }
}
