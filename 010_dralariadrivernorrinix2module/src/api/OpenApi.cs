using System.Net.Http.Json;
using dralaria.driver.norrinix2.module.services;
using dralaria.primitives;
using dralaria.primitives.poco;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// The lower-case property names match the JSON field names, so no naming policy is needed to bind
/// them.
/// </summary>
public record struct AuthResponse
{
    public string token { get; set; }
    public string refreshToken { get; set; }
    public DateTime expiresAt { get; set; }
    public DateTime refreshExpiresAt { get; set; }
}

/// <summary>
/// This record has the same shape as AuthResponse.
/// </summary>
public record struct RefreshToken
{
    public string token { get; set; }
    public string refreshToken { get; set; }
    public DateTime expiresAt { get; set; }
    public DateTime refreshExpiresAt { get; set; }
}
