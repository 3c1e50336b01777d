/*
 * Progress record with percent, node name and an error that defaults to empty.
 */
namespace dralaria.driver.zkteco.module.services.api.models;
public record struct ConfigurationProgress(float Percent, string NodeName, string Error = "");
