/*
 * Links a time zone to a numeric device id and a device.
 */
namespace dralaria.driver.hikvision.acs.module.models
{
    public record HikTimeZoneLink : HikLink<uint>
    {
        public HikDevice? Device { get; set; }
    }
}
