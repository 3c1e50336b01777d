/*
 * Carries the host and credentials for one module connection as a mutable value type whose three
 * public fields are set directly.
 */
using dralaria.driver.rubezh_strazh_driver.module.api.interfaces;
using dralaria.driver.rubezh_strazh_driver.module.models;

using System.Collections.Concurrent;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_strazh_driver.module.api.api_models;

public record struct ConnectionInfo
{
    public string Host;
    public string Login;
    public string Password;
}
