/*
 * Links a person to a string device id and a device.
 */
namespace dralaria.driver.hikvision.acs.module.models
{
    public record HikPersonLink : HikLink<string>
    {
        public HikDevice? Device { get; set; }
    }
}
