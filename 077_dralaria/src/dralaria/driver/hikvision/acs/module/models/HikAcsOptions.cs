/*
 * Holds the state polling interval, which is three seconds unless configured.
 */
namespace dralaria.driver.hikvision.acs.module.models
{
    public record HikAcsOptions
    {
        public TimeSpan StatePollingInterval { get; set; } = TimeSpan.FromSeconds(3d);
    }
}
