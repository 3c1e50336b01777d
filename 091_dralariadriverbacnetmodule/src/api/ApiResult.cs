/*
 * Carries the outcome of API operations: a plain record with a success flag, error text and error
 * code, and a generic one that adds a result payload. A third, mutable record describes a BACnet
 * property value change: the server endpoint, the initiating device and monitored object
 * identifiers, the new value and the address. The first two are positional records, so their
 * values are fixed at construction.
 */
namespace dralaria.driver.bacnet.module.api
{
    /// <summary>
    /// API operation result.
    /// </summary>
    /// <param name="IsOK">Operation result.</param>
    /// <param name="Error">Error message.</param>
    /// <param name="ErrorCode">Error code.</param>
    public record ApiResult(bool IsOK, string Error, int ErrorCode);

    /// <summary>
    /// API operation result.
    /// </summary>
    /// <typeparam name="T">Data type.</typeparam>
    /// <param name="IsOK">Operation result.</param>
    /// <param name="Error">Error message.</param>
    /// <param name="ErrorCode">Error code.</param>
    /// <param name="Result">Result data.</param>
    public record ApiResult<T>(bool IsOK, string Error, int ErrorCode, T Result);

    /// <summary>
    /// Unlike the positional records above, this one keeps private fields behind settable
    /// properties, so an instance can be filled in step by step after the parameterless
    /// constructor. Record equality still compares all six fields.
    /// </summary>
    public record PropertyValueChangedEvent
    {
        private string serverAddress = string.Empty;
        private int serverPort;
        private System.IO.BACnet.BacnetObjectId initiatingDeviceIdentifier;
        private System.IO.BACnet.BacnetObjectId monitoredObjectIdentifier;
        private System.IO.BACnet.BacnetValue newValue;
        private System.IO.BACnet.BacnetAddress address;
        public PropertyValueChangedEvent() { }

        /// <summary>
        /// Stores each argument through its property setter with no checks, so a null serverAddress
        /// is kept as null.
        /// </summary>
        public PropertyValueChangedEvent(string serverAddress, int serverPort, System.IO.BACnet.BacnetObjectId initiatingDeviceIdentifier, System.IO.BACnet.BacnetObjectId monitoredObjectIdentifier, System.IO.BACnet.BacnetValue newValue, System.IO.BACnet.BacnetAddress address)
        {
            this.ServerAddress = serverAddress;
            this.ServerPort = serverPort;
            this.InitiatingDeviceIdentifier = initiatingDeviceIdentifier;
            this.MonitoredObjectIdentifier = monitoredObjectIdentifier;
            this.NewValue = newValue;
            this.Address = address;
        }

        public string ServerAddress { get => serverAddress; set => serverAddress = value; }
        public int ServerPort { get => serverPort; set => serverPort = value; }
        public System.IO.BACnet.BacnetObjectId InitiatingDeviceIdentifier { get => initiatingDeviceIdentifier; set => initiatingDeviceIdentifier = value; }
        public System.IO.BACnet.BacnetObjectId MonitoredObjectIdentifier { get => monitoredObjectIdentifier; set => monitoredObjectIdentifier = value; }
        public System.IO.BACnet.BacnetValue NewValue { get => newValue; set => newValue = value; }
        public System.IO.BACnet.BacnetAddress Address { get => address; set => address = value; }
    }
}
