/*
 * Fetches the peripheral name rows for one door serial number by sending SQL through the custom
 * query endpoint. It builds the URL itself and calls the HttpClient directly instead of going
 * through RequestService. A success is deserialized, a 401 throws UnauthorizedAccessException, and
 * any other status returns null.
 */
using System.Text.Json;
using dralaria.driver.paxton.module.models.device;
using dralaria.driver.paxton.module.service;

namespace dralaria.driver.paxton.module.impl.entities;

internal class Reader(HttpClient httpClient)
{
    public async Task<ReadersResponse?> GetDoorsReadersAsync(string doorId)
    {
        var method = HttpMethod.Get;
        const string url = "/api/v1/customquery/querydb";
        // Single quotes are doubled to keep the value inside the SQL literal, so O'Neil becomes
        // 'O''Neil'. A null doorId interpolates as an empty literal ''.
        var query = new Dictionary<string, string>
        {
            ["query"] = $"SELECT * FROM sdk.PeripheralNames WHERE SubAddress in (1, 2) AND SerialNumber = '{doorId?.Replace("'", "''")}'"
        };
        try
        {
            // EscapeDataString encodes spaces, quotes, '=' and parentheses, so the whole SQL
            // arrives as one parameter value.
            var queryString = string.Join("&", query.Select(x => $"{x.Key}={Uri.EscapeDataString(x.Value)}"));
            var requestUrl = $"{url}?{queryString}";

            var request = new HttpRequestMessage(method, requestUrl);

            var response = await httpClient.SendAsync(request);

            // Only a 401 throws, and every other failure status falls through to the null return.
            if (response.IsSuccessStatusCode)
            {
                var content = await response.Content.ReadAsStringAsync();
                return JsonSerializer.Deserialize<ReadersResponse>(content);
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedAccessException("Unauthorized access while retrieving door readers.");
            }
        }
        catch (Exception ex)
        {
            // The exception is rethrown with its stack intact, so network and deserialization
            // errors reach the caller, unlike in the Door methods.
            throw;
        }

        return null;
    }
}
