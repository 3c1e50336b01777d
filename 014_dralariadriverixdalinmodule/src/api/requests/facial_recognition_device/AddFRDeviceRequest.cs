/*
 * Builds the request for adding a facial recognition device. It is a mutable record that holds the
 * device's name, serial number, location and description, seven nested parameter records, and the
 * relative URL it overrides from BaseRequest. The constructor passes the token to the base, and
 * callers fill in the properties afterwards. ToString, PrintMembers, GetHashCode, Equals and the
 * copy constructor each chain to BaseRequest first and then cover the same eleven fields. A field
 * added here must therefore be added to all five, or equality, hashing, printing and `with` copies
 * will disagree.
 */
using System.Text;

namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device
{
    public record AddFRDeviceRequest : BaseRequest
    {
        private String _deviceName = String.Empty;

        private String _deviceSN = String.Empty;

        /// <summary>
        /// Location and Description have no initializer, so they stay null until set, unlike
        /// DeviceName and DeviceSN, which start empty.
        /// </summary>
        private String _location;

        private String _description;

        /// <summary>
        /// Each nested parameter record starts as a fresh default instance, so DeviceParams and the
        /// others read as non-null unless a caller assigns null.
        /// </summary>
        private FRDeviceParams _deviceParams = new FRDeviceParams();

        private StrangerParams _strangerParams = new StrangerParams();

        private DeviceAdminParams _deviceAdminParams = new DeviceAdminParams();

        private DeviceEventParams _deviceEventParams = new DeviceEventParams();

        private DeviceDisplayParams _deviceDisplayParams = new DeviceDisplayParams();

        private TemperatureParams _temperatureParams = new TemperatureParams();

        private DeviceReaderParams _deviceReaderParams = new DeviceReaderParams();

        /// <summary>
        /// The token is handed to BaseRequest, and nothing else is set here.
        /// </summary>
        public AddFRDeviceRequest(string token) : base(token)
        {
        }

        public String DeviceName
        {
            get => _deviceName;
            set => _deviceName = value;
        }

        public String DeviceSN
        {
            get => _deviceSN;
            set => _deviceSN = value;
        }

        public String Location
        {
            get => _location;
            set => _location = value;
        }

        public String Description
        {
            get => _description;
            set => _description = value;
        }

        public FRDeviceParams DeviceParams
        {
            get => _deviceParams;
            set => _deviceParams = value;
        }

        public StrangerParams StrangerParams
        {
            get => _strangerParams;
            set => _strangerParams = value;
        }

        public DeviceAdminParams DeviceAdminParams
        {
            get => _deviceAdminParams;
            set => _deviceAdminParams = value;
        }

        public DeviceEventParams DeviceEventParams
        {
            get => _deviceEventParams;
            set => _deviceEventParams = value;
        }

        public DeviceDisplayParams DeviceDisplayParams
        {
            get => _deviceDisplayParams;
            set => _deviceDisplayParams = value;
        }

        public TemperatureParams TemperatureParams
        {
            get => _temperatureParams;
            set => _temperatureParams = value;
        }

        public DeviceReaderParams DeviceReaderParams
        {
            get => _deviceReaderParams;
            set => _deviceReaderParams = value;
        }

        /// <summary>
        /// Produces record-style text, e.g. "AddFRDeviceRequest { &lt;base members&gt;, DeviceName
        /// = Gate1, ... }". PrintMembers here always returns true, so the space before the closing
        /// brace is always written.
        /// </summary>
        public override String ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(nameof(AddFRDeviceRequest));
            stringBuilder.Append(" { ");
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }

        /// <summary>
        /// The separator is added only when the base printed something, so no leading comma appears
        /// if it printed nothing. Nested records go through Append(object), which uses their own
        /// ToString. A null Location or Description appends nothing, which leaves "Location = ," in
        /// the output.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("DeviceName = ");
            builder.Append(this.DeviceName);
            builder.Append(", DeviceSN = ");
            builder.Append(this.DeviceSN);
            builder.Append(", Location = ");
            builder.Append(this.Location);
            builder.Append(", Description = ");
            builder.Append(this.Description);
            builder.Append(", DeviceParams = ");
            builder.Append(this.DeviceParams);
            builder.Append(", StrangerParams = ");
            builder.Append(this.StrangerParams);
            builder.Append(", DeviceAdminParams = ");
            builder.Append(this.DeviceAdminParams);
            builder.Append(", DeviceEventParams = ");
            builder.Append(this.DeviceEventParams);
            builder.Append(", DeviceDisplayParams = ");
            builder.Append(this.DeviceDisplayParams);
            builder.Append(", TemperatureParams = ");
            builder.Append(this.TemperatureParams);
            builder.Append(", DeviceReaderParams = ");
            builder.Append(this.DeviceReaderParams);
            return true;
        }

        /// <summary>
        /// Folds the base hash and every field into one value by multiplying the running total by
        /// -1521134295 and adding the next field's hash. For example, a running value of 1 and a
        /// field hash of 2 give -1521134293. Null strings contribute 0 through
        /// EqualityComparer.Default, and the nested records contribute their own field-based
        /// hashes.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return ((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this._deviceName)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this._deviceSN)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this._location)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this._description)) * -1521134295 + EqualityComparer<FRDeviceParams>.Default.GetHashCode(this._deviceParams)) * -1521134295 + EqualityComparer<StrangerParams>.Default.GetHashCode(this._strangerParams)) * -1521134295 + EqualityComparer<DeviceAdminParams>.Default.GetHashCode(this._deviceAdminParams)) * -1521134295 + EqualityComparer<DeviceEventParams>.Default.GetHashCode(this._deviceEventParams)) * -1521134295 + EqualityComparer<DeviceDisplayParams>.Default.GetHashCode(this._deviceDisplayParams)) * -1521134295 + EqualityComparer<TemperatureParams>.Default.GetHashCode(this._temperatureParams)) * -1521134295 + EqualityComparer<DeviceReaderParams>.Default.GetHashCode(this._deviceReaderParams);
        }

        /// <summary>
        /// Returns true at once for the same reference. Otherwise the base fields must match, and
        /// then each field is checked in the same order as GetHashCode. Nested records are compared
        /// by their own record equality rather than by reference.
        /// </summary>
        public virtual Boolean Equals(AddFRDeviceRequest? other)
        {
            return (object)this == (object?)other || (base.Equals((BaseRequest?)other) && EqualityComparer<String>.Default.Equals(this._deviceName, other!._deviceName) && EqualityComparer<String>.Default.Equals(this._deviceSN, other._deviceSN) && EqualityComparer<String>.Default.Equals(this._location, other._location) && EqualityComparer<String>.Default.Equals(this._description, other._description) && EqualityComparer<FRDeviceParams>.Default.Equals(this._deviceParams, other._deviceParams) && EqualityComparer<StrangerParams>.Default.Equals(this._strangerParams, other._strangerParams) && EqualityComparer<DeviceAdminParams>.Default.Equals(this._deviceAdminParams, other._deviceAdminParams) && EqualityComparer<DeviceEventParams>.Default.Equals(this._deviceEventParams, other._deviceEventParams) && EqualityComparer<DeviceDisplayParams>.Default.Equals(this._deviceDisplayParams, other._deviceDisplayParams) && EqualityComparer<TemperatureParams>.Default.Equals(this._temperatureParams, other._temperatureParams) && EqualityComparer<DeviceReaderParams>.Default.Equals(this._deviceReaderParams, other._deviceReaderParams));
        }

        /// <summary>
        /// Copy constructor behind `with` expressions. It copies the references of the nested
        /// parameter records, so a copy and its source share them, and changing
        /// copy.DeviceParams.SwipeMode also changes the source's.
        /// </summary>
        protected AddFRDeviceRequest(AddFRDeviceRequest original) : base(original)
        {
            this._deviceName = original._deviceName;
            this._deviceSN = original._deviceSN;
            this._location = original._location;
            this._description = original._description;
            this._deviceParams = original._deviceParams;
            this._strangerParams = original._strangerParams;
            this._deviceAdminParams = original._deviceAdminParams;
            this._deviceEventParams = original._deviceEventParams;
            this._deviceDisplayParams = original._deviceDisplayParams;
            this._temperatureParams = original._temperatureParams;
            this._deviceReaderParams = original._deviceReaderParams;
        }

        /// <summary>
        /// Holds only a relative path, fixed per type, so every instance of this request reports
        /// the same value.
        /// </summary>
        public override string Url => "/Api/Device/AddDeviceInfo";
    }
}
