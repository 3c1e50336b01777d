/*
 * Value-equality record structs for API payloads: a ping carrying a serial, and reader in and out
 * settings.
 */
namespace dralaria.driver.zkteco.module.services.api.models;

public record struct ApiPing (string Serial);

public record struct ApiReaderConfig (int InId, int InWiegandFormatId, int OutId, int OutWiegandFormatId);
