/*
 * Record linking a serial and internal type to a StatesContainer.
 */
namespace dralaria.driver.zkteco.module.services.api.models;

public record struct ApiState(string Serial, string InternalType, StatesContainer States);
