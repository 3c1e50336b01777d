using System.Net.Http.Json;
using dralaria.driver.paxton.module.handlers;

namespace dralaria.driver.paxton.module.service;

/// <summary>
/// Sends a request to the server: the query's values escaped into the url, the body as JSON. A request that does
/// not require authentication is marked so that the client's <see cref="BearerTokenHandler"/> sends it without a token.
/// </summary>
public static class RequestService
{
    public static async Task<HttpResponseMessage> SendRequestAsync(HttpClient httpClient, HttpMethod method, string url,
        Dictionary<string, string>? query, object? body, bool requireAuth)
    {
        if (query is { Count: > 0 })
        {
            url += "?" + string.Join("&", query.Select(x => $"{x.Key}={Uri.EscapeDataString(x.Value)}"));
        }
        var request = new HttpRequestMessage(method, url);
        if (body is not null)
        {
            request.Content = JsonContent.Create(body, body.GetType());
        }
        if (!requireAuth)
        {
            request.Options.Set(BearerTokenHandler.Anonymous, true);
        }
        return await httpClient.SendAsync(request);
    }
}
