/*
 * A value-equality struct that pairs a message text with an integer count.
 */
namespace dralaria.driver.zkteco.module.services.server.models;

public record struct SystemMessage(string Message, int Count);
