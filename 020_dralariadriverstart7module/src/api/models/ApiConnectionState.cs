/*
 * Holds only whether the API connection is currently established.
 */
namespace dralaria.driver.start7.module.api.models;

public record struct ApiConnectionState(Boolean IsConnected);
