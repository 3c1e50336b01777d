/*
 * Builds an HttpClient for a base address with a timeout given in seconds, so a timeout of 30
 * allows each request 30 seconds. When a BearerTokenHandler is supplied, requests go through a
 * BearerTokenHandlerWithCustomValidation that wraps it. The address must be an absolute URI, or
 * new Uri throws.
 */
using dralaria.driver.paxton.module.handlers;

namespace dralaria.driver.paxton.module.impl.factories;

public class HttpClientFactory
{
    public static HttpClient CreateClient(string address, int timeout, BearerTokenHandler? bearerTokenHandler = null)
    {
        HttpMessageHandler handler;
        if (bearerTokenHandler != null)
        {
            handler = new BearerTokenHandlerWithCustomValidation(bearerTokenHandler);
        }
        else
        {
            handler = new HttpClientHandler { ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator };
        }
        return new HttpClient(handler)
        {
            BaseAddress = new Uri(address),
            Timeout = TimeSpan.FromSeconds(timeout)
        };
    }
}
