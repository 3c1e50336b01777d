/*
 * Ties a time zone uid to a device serial, with an optional link to that device.
 */
namespace dralaria.driver.zkteco.module.services.repository.models
{
    public record ZkTecoTimezone
    {
        public int Id { get; set; }

        public string Uid { get; set; } = "";

        public string Serial { get; set; } = "";

        public ZkTecoDevice? ZkDevice { get; set; }
    }
}
