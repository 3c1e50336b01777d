/*
 * Wraps one request and response with HTTP digest authentication. GetResponseMessage first sends a
 * request without credentials, built by Create. On a 401 with a Digest challenge it builds an
 * Authorization header and sends a second, new request. Method and PostData must be set before the
 * call, since both requests are built from them.
 */
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace dralaria.driver.axis.module.api.utils
{
    /// <summary>
    /// Sends one request over the given HttpClient with HTTP digest authentication: the request goes
    /// out without credentials first, and a 401 with a Digest challenge is answered once with the
    /// login and password (MD5 or SHA-256, qop "auth").
    /// </summary>
    public sealed class DigestClient(HttpClient httpClient, string login, string password) : IDisposable
    {
        public HttpContent? PostData { get; set; }

        public string Method { get; set; } = "GET";

        public async Task<HttpResponseMessage> GetResponseMessage(Uri uri)
        {
            // A new HttpRequestMessage is built for each send, because HttpClient will not send
            // the same message twice.
            var response = await httpClient.SendAsync(Create(uri, null));
            var challenge = response.Headers.WwwAuthenticate.FirstOrDefault(h => h.Scheme.Equals("Digest", StringComparison.OrdinalIgnoreCase));
            // Any answer other than a 401 with a Digest parameter is returned as it is, and the
            // caller disposes whatever comes back.
            if (response.StatusCode != HttpStatusCode.Unauthorized || challenge?.Parameter is null)
                return response;

            response.Dispose();
            return await httpClient.SendAsync(Create(uri, Authorization(uri, challenge.Parameter)));
        }

        HttpRequestMessage Create(Uri uri, string? authorization)
        {
            var request = new HttpRequestMessage(new HttpMethod(Method), uri) { Content = PostData };
            if (authorization is not null)
                request.Headers.TryAddWithoutValidation("Authorization", authorization);
            return request;
        }

        string Authorization(Uri uri, string challenge)
        {
            var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var part in challenge.Split(','))
            {
                // The split is at the first '=' only, so a value may itself contain '=';
                // surrounding quotes are stripped, so nonce="ab=c" gives ab=c.
                var pair = part.Split('=', 2);
                if (pair.Length == 2)
                    fields[pair[0].Trim()] = pair[1].Trim().Trim('"');
            }

            var algorithm = fields.GetValueOrDefault("algorithm", "MD5");
            Func<string, string> hash = text => Convert.ToHexStringLower(algorithm.Equals("SHA-256", StringComparison.OrdinalIgnoreCase)
                ? SHA256.HashData(Encoding.UTF8.GetBytes(text))
                : MD5.HashData(Encoding.UTF8.GetBytes(text)));
            var (realm, nonce, path) = (fields.GetValueOrDefault("realm", ""), fields.GetValueOrDefault("nonce", ""), uri.PathAndQuery);
            // Gives 16 hex characters from 8 random bytes. nc stays 00000001 because each
            // challenge is answered only once.
            var cnonce = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(8));
            var ha1 = hash($"{login}:{realm}:{password}");
            var ha2 = hash($"{Method}:{path}");
            var header = $"Digest username=\"{login}\", realm=\"{realm}\", nonce=\"{nonce}\", uri=\"{path}\", algorithm={algorithm}";
            // With qop the response hashes HA1, nonce, nc, cnonce, "auth" and HA2; without it only
            // HA1:nonce:HA2. The path is PathAndQuery, so for "/cgi/x?a=1" the query is part of
            // HA2.
            header += fields.ContainsKey("qop")
                ? $", qop=auth, nc=00000001, cnonce=\"{cnonce}\", response=\"{hash($"{ha1}:{nonce}:00000001:{cnonce}:auth:{ha2}")}\""
                : $", response=\"{hash($"{ha1}:{nonce}:{ha2}")}\"";
            if (fields.TryGetValue("opaque", out var opaque))
                header += $", opaque=\"{opaque}\"";
            return header;
        }

        /// <summary>
        /// The HttpClient stays with whoever passed it in, and nothing else is held.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
