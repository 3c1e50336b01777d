/*
 * A zone identified by an integer id, with a display name.
 */
namespace dralaria.driver.rubezh_r3.module.models;

public record InternalZone(int Id, string Name);
