/*
 * Value record holding one Serial string, with equality by value.
 */
namespace dralaria.driver.zkteco.module.services.server.models;


public record struct Disconnected(string Serial);
