using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace dralaria.driver.cortex.module.api.models;

/// <summary>
/// Information class for the cortex transport
/// </summary>
/// <param name="ip">The IP for the driver</param>
/// <param name="port">The port for the driver</param>
/// <param name="commandTimeout">The timeout for the commands</param>
/// <param name="logger">The logger</param>
public record CortexTransportInfo(
    string ip, 
    int port, 
    int commandTimeout,
    ILogger<transport.CortexTransport> logger);
