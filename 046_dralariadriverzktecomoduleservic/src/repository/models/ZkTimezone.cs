/*
 * Mutable reference record with value equality over its integer Id and string Uid.
 */
namespace dralaria.driver.zkteco.module.services.repository.models;

public record ZkTimezone {
    public int         Id { get; set; }
    public string      Uid { get; set; } = "";
}
