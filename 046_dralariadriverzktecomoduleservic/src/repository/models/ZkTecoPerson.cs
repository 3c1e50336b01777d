/*
 * Links a person's uid and device serial to the owning device and its optional personal details.
 */
namespace dralaria.driver.zkteco.module.services.repository.models
{
    public record ZkTecoPerson
    {
        public int Id { get; set; }

        public string Uid { get; set; } = "";

        public string Serial { get; set; } = "";

        public ZkTecoDevice? Device { get; set; }

        public ZkTecoPersonInfo? Info { get; set; }
    }
}
