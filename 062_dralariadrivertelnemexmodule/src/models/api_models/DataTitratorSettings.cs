/*
 * Value record holding the IP address and port for the data titrator.
 */
namespace dralaria.driver.telnemex.module.models.api_models;
public record struct DataTitratorSettings(string Ip, int Port);
