namespace dralaria.driver.perco.module.services.transports.models.v3.config.interfaces;

/// <summary>
/// The selector of a get request that names no device numbers: an empty object asks the
/// controller for every device of the requested kind.
/// </summary>
public record struct requestHeader;
