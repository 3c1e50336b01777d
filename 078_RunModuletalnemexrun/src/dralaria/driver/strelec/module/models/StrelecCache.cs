/*
 * Mutable pair of a device name and an event ID, with no validation.
 */
namespace dralaria.driver.strelec.module.models
{
    public class StrelecCache
    {
        public string DeviceName { get; set; }
        public int EventID { get; set; }
    }
}
