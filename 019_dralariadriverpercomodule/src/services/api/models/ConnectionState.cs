/*
 * Value type recording only whether a connection is established.
 */
namespace dralaria.driver.perco.module.services.api.models;

public record struct ConnectionState(bool IsConnected);
