/*
 * Base for links that pair an internal string id with a device-side id of type T.
 */
namespace dralaria.driver.hikvision.acs.module.models
{
    public abstract record HikLink<T> : IDeviceContextLink
    {
        public string InnerId { get; set; } = default!;

        public T OuterId { get; set; } = default!;

        public string? SerialNumber { get; set; }
    }
}
