namespace dralaria.driver.norrinix2.module.api
{
    /// <summary>
    /// No nullable members, so absent JSON ids and booleans read as 0 and false.
    /// </summary>
    public class FormatCards
    {
        public int id { get; set; }                    // Card ID
        public string value { get; set; }              // Card value
        public string formattedValue { get; set; }     // Formatted value
        public string format { get; set; }             // Format name
        public bool guestApplicable { get; set; }      // Is applicable for guests
        public string mfUid { get; set; }
    }
}
