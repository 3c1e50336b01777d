/*
 * Turns one raw datagram into a read-only access-control event. Parse decodes the bytes as UTF-8,
 * splits them on commas and fills every property from the ten fields. Parse is the only place that
 * sets them. Type and Person are worked out again on each read from the stored fields. Type uses
 * the shared static code table, so code 2 reads "Access Denied". Malformed input makes Parse throw
 * rather than return a partial event.
 */
using AutoMapper;
using dralaria.driver.aurora.module.domain;
using pojo = dralaria.driver.aurora.module.domain;

namespace dralaria.driver.aurora.module.domain.models
{
    /// <summary>
    /// One event decoded from a comma-separated UTF-8 datagram with exactly ten fields.
    /// </summary>
    public class UdpEvent
    {
        /// <summary>
        /// Set from the first field with int.Parse. Text that is not a whole number throws
        /// FormatException, and a value beyond the int range throws OverflowException.
        /// </summary>
        public int TypeCode { get; private set; }
        /// <summary>
        /// Kept as the raw text of the second field; it is never checked as a number.
        /// </summary>
        public string DeviceNumber { get; private set; }
        public string Device { get; private set; }
        public string AccessControlUnit { get; private set; }
        public string Site { get; private set; }
        /// <summary>
        /// Holds local server time after conversion in Parse, not the UTC value that the datagram
        /// carries.
        /// </summary>
        public DateTime Date { get; private set; }
        /// <summary>
        /// Declared nullable, but Parse never stores null here. An empty field, as in the trailing
        /// ",,,," of the sample, becomes an empty string.
        /// </summary>
        public string? CredentialNumber { get; private set; }
        public string? GivenName { get; private set; }
        public string? Surname { get; private set; }
        /// <summary>
        /// The last field keeps any trailing characters after the final comma, such as a line
        /// break, because Parse does no trimming.
        /// </summary>
        public string? Email { get; private set; }

        /// <summary>
        /// No event is flagged as an alarm, whatever its code.
        /// </summary>
        public bool IsAlarm => false;
        /// <summary>
        /// With no names, this yields a single space.
        /// </summary>
        public string Person => GivenName + " " + Surname;

        /// <summary>
        /// Event code to text. Codes 100 to 148 are absent and fall through to the unknown text in
        /// Type.
        /// </summary>
        private static readonly IReadOnlyDictionary<int, string> _codes = new Dictionary<int, string>() {
        { 1    , "Access Granted" }, 
        { 2    , "Access Denied" },
        { 3    , "Alarm Cleared" },
        { 4    , "Alarm Tripped" },
        { 5    , "Alarm Duress" },
        { 6    , "Auxiliary Output ON - Manual" },
        { 7    , "Auxiliary Output OFF - Manual" },
        { 8    , "Code Expired" },
        { 9    , "Door Closed" },
        { 10   , "Door Held Open" },
        { 11   , "Door Locked - Manual" },
        { 12   , "Door Unlocked - Manual" },
        { 13   , "Invalid Code" },
        { 14   , "Trouble Open" },
        { 15   , "Trouble Short" },
        { 16   , "Door Locked - Auto" },
        { 17   , "Door Unlocked - Auto" },
        { 18   , "Auxiliary Output OFF - Auto" },
        { 19   , "Auxiliary Output ON - Auto" },
        { 20   , "Future Use" },
        { 21   , "Future Use" },
        { 22   , "Timed Unlock ON" },
        { 23   , "Time Unlock OFF" },
        { 24   , "Access Granted with IO Unsecured" },
        { 25   , "Access Granted with IO Secured" },
        { 26   , "Access Denied Card Not in ACU" },
        { 27   , "Access Denied Time Zone Violation" },
        { 28   , "Access Denied Door Violation" },
        { 29   , "Access Denied Card Archived" },
        { 30   , "Access Denied Antipassback" },
        { 31   , "Time Zone ON - Auto" },
        { 32   , "Time Zone OFF - Auto" },
        { 33   , "Time Zone ON - FPI" },
        { 34   , "Panel Clear Memeory" },
        { 35   , "Panel Reset" },
        { 36   , "Transaction Buffer Overflow" },
        { 37   , "Access Denied PIN Not in Controller" },
        { 38   , "Access Denied PIN Used In Card Only Mode" },
        { 39   , "Invalid Card/Keypad Code" },
        { 40   , "Card and PIN Do Not Match" },
        { 41   , "Temp Card Activated" },
        { 42   , "Temp Card Deactivated" },
        { 43   , "Time Zone Waiting For FPI" },
        { 44   , "Auxiliary Input Disarmed - Manual" },
        { 45   , "Auxiliary Input Armed - Manual" },
        { 46   , "RTE Pressed Door Open" },
        { 47   , "Time Zone ON From FPI" },
        { 48   , "Time Zone ON - Manual" },
        { 49   , "Time Zone OFF - Manual" },
        { 50   , "Supervised Input Disarmed - Manual" },
        { 51   , "Supervised Input Armed - Manual" },
        { 52   , "Auxiliary Input Disarmed - Auto" },
        { 53   , "Auxiliary Input Armed - Auto" },
        { 54   , "Supervised Input Disarmed - Auto" },
        { 55   , "Supervised Input Armed - Auto" },
        { 56   , "Floor Secured - Auto" },
        { 57   , "Floor Unsecured - Auto" },
        { 58   , "Floor Secured - Manual" },
        { 59   , "Floor Unsecured - Manual" },
        { 60   , "Time Zone Triggered by Card" },
        { 61   , "Antipassback Violation" },
        { 62   , "ACU Master Comms Failure" },
        { 63   , "Fire Alarm" },
        { 64   , "Priority 2 Alarm" },
        { 65   , "Supervisory Alarm" },
        { 66   , "Trouble" },
        { 67   , "Utility Status" },
        { 68   , "Control State" },
        { 69   , "Disable State" },
        { 70   , "Holiday Activated" },
        { 71   , "Holiday Deactivated" },
        { 72   , "Time Zone Triggered by Auxiliary Input" },
        { 73   , "ACU Master Comms Restore" },
        { 74   , "ECM/GCM Trouble" },
        { 75   , "ECM/GCM Message Trouble" },
        { 76   , "Reader Communication Failure" },
        { 77   , "Reader Tamper Alarm" },
        { 78   , "Reader Restored" },
        { 79   , "Access Granted - Dual Custody" },
        { 80   , "Access Granted - Dual Custody Waiting" },
        { 81   , "Access Denied - Dual Custody Mismatch" },
        { 82   , "Access Denied - Dual Custody Timeout" },
        { 83   , "Access Denied - Dual Custody Invalid" },
        { 84   , "Future Use" },
        { 85   , "Future Use" },
        { 86   , "Future Use" },
        { 87   , "Future Use" },
        { 88   , "Future Use" },
        { 89   , "Future Use" },
        { 90   , "Future Use" },
        { 91   , "IO Comm Card Restore" },
        { 92   , "IO Comm Card Failure" },
        { 93   , "Auto Charge" },
        { 94   , "Future Use" },
        { 95   , "Future Use" },
        { 96   , "Future Use" },
        { 97   , "Comms Restored" },
        { 98   , "Unit Marked Inactive" },
        { 99   , "Comms Failure" },
        { 149  , "Early Power Failure Alarm Cleared" },
        { 150  , "Early Power Failure Alarm Tripped" },
        { 151  , "ACU Cover OK" },
        { 152  , "ACU Cover FAILED" },
        { 153  , "ACU Tamper Alarm Cleared" },
        { 154  , "ACU Tamper Alarm Tripped" },
        { 155  , "RTC/SRAM Battery OK" },
        { 156  , "RTC/SRAM Battery FAILED" },
        { 157  , "Future Use" },
        { 158  , "Access Denied Card Inactive" },
        { 159  , "Power Fail" },
        { 160  , "Reader Power Fail / Battery Fault" },
        { 161  , "PIM Tamper Tripped" },
        { 162  , "PIM Tamper Cleared" },
        { 163  , "Reader Tamper Cleared" },
        { 164  , "PIM Comms Fail" },
        { 165  , "PIM Comms Restored" },
        { 166  , "Battery Low/Critical" },
        { 167  , "Battery OK" }
    };

        /// <summary>
        /// Worked out from TypeCode on each read, so it always matches the stored code.
        /// </summary>
        public string Type
        {
            get
            {
                // A code outside the table does not throw; it is described as unknown with its
                // number, for example "Unknown event code 120".
                if (!_codes.TryGetValue(TypeCode, out string? type))
                {
                    // Codes 100 to 148, zero and negative codes all reach this line.
                    return $"Unknown event code {TypeCode}";
                }

                return type;
            }
        }

        /// <summary>
        /// Being private, this constructor leaves Parse as the only way to create an event.
        /// </summary>
        private UdpEvent() { }

        /// <summary>
        /// Throws ArgumentNullException for null data. It throws FormatException for a wrong field
        /// count, a date that does not match the pattern exactly, or a non-numeric code. It throws
        /// OverflowException for a code too large for an int.
        /// </summary>
        internal static UdpEvent Parse(byte[] eventData, TimeZoneInfo remoteTimeZone)
        {
            // The null check must run before decoding, because GetString would otherwise fail with
            // a less specific error.
            if (eventData == null) { throw new ArgumentNullException(nameof(eventData)); }
            // Bytes that are not valid UTF-8 are replaced with the replacement character and do
            // not throw, so they only surface later as odd text or a failed parse.
            string input = System.Text.Encoding.UTF8.GetString(eventData);
            // No fields are trimmed. A space before the date makes the ParseExact step throw,
            // while int.Parse accepts spaces around the code.
            string[] fields = input.Split(',');
            // Commas cannot appear inside a field, since a value holding one changes the count and
            // throws. The message holds the whole decoded text.
            if (fields.Length != 10) { throw new FormatException(input); }
            //"10,105,dd0_0100_rdr0,lb0_0100,LogicBox0,2024-06-30 11:15:15:473,,,,"
            DateTime utcDate = DateTime.ParseExact(fields[5], "yyyy-MM-dd HH:mm:ss:fff", System.Globalization.CultureInfo.InvariantCulture);
            // The field is read as UTC and shown in the server's local zone; remoteTimeZone is not
            // used. An hour of 11 in UTC is 13 in a UTC+2 local zone.
            DateTime localDate = TimeZoneInfo.ConvertTime(utcDate, TimeZoneInfo.Utc, TimeZoneInfo.Local);
            // Parsing the code here, after the date, means a bad date is reported before a bad
            // code when both are wrong. The object initializer can set the private setters because
            // it runs inside the class.
            return new UdpEvent
            {
                TypeCode = int.Parse(fields[0]),
                DeviceNumber = fields[1],
                Device = fields[2],
                AccessControlUnit = fields[3],
                Site = fields[4],
                Date = localDate,
                CredentialNumber = fields[6],
                GivenName = fields[7],
                Surname = fields[8],
                Email = fields[9],
            };
        }
    }
}
