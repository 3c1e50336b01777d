/*
 * Counts failed uploads for each kind of data, and the plus operator sums two tallies field by
 * field.
 */
namespace dralaria.driver.hikvision.acs.module.models
{
    internal record struct UploadErrors
    {
        public int People = 0;

        public int Timezones = 0;

        public int Cards = 0;

        public int Photos = 0;

        public int Fingerprints = 0;

        /// <summary>
        /// The language requires this constructor because the struct has field initializers;
        /// default(UploadErrors) also gives all zeros.
        /// </summary>
        public UploadErrors() { }

        public bool Any => People > 0 || Timezones > 0 || Cards > 0 || Photos > 0 || Fingerprints > 0;

        public static UploadErrors operator +(UploadErrors a, UploadErrors b) => new()
        {
            People = a.People + b.People,
            Timezones = a.Timezones + b.Timezones,
            Cards = a.Cards + b.Cards,
            Photos = a.Photos + b.Photos,
            Fingerprints = a.Fingerprints + b.Fingerprints
        };
    }
}
