using System.Text;
using System.Text.Json;
using dralaria.boilerplate.client.module.credentials;

namespace dralaria.boilerplate.client.module.extensions;

/// <summary>
/// Reads the credentials that the Ixraren host writes on the driver's standard input as one line of JSON.
/// </summary>
public static class StreamExtensions
{
    private static readonly JsonSerializerOptions options = new() { PropertyNameCaseInsensitive = true };

    /// <summary>
    /// Reads the first line byte by byte, so nothing after it is consumed; an empty line, a closed
    /// input or text that is not a credentials object gives null.
    /// </summary>
    public static async ValueTask<Credentials?> GetCredentials(this Stream stream, CancellationToken token)
    {
        var line = new List<byte>();
        var buffer = new byte[1];
        while (await stream.ReadAsync(buffer, token) == 1 && buffer[0] != (byte)'\n')
            line.Add(buffer[0]);

        var text = Encoding.UTF8.GetString(line.ToArray()).Trim();
        if (text.Length == 0)
            return null;

        try
        {
            var credentials = JsonSerializer.Deserialize<Credentials>(text, options);
            return credentials?.Channel is null ? null : credentials;
        }
        catch (JsonException)
        {
            return null;
        }
    }
}
